// The start: does Unity's part for the game's scripts. It builds the scene that the scripts expect,
// wiring each public field as the inspector would, then reads one command a line and turns it
// into taps, triggers and time (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            try
            {
                Run(line);
                Console.WriteLine(Screen());
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>The scene of a level: the game's screens, the main player and the level's objects.</summary>
    public static void Build()
    {
        roots = new GameObject[0];
        GameObject manager = Make("GameManager");
        GameManager gm = manager.AddComponent<GameManager>();
        gm.Scene = Enum.GetNames(typeof(GameManager.SceneName)).Select(n => Make(n)).ToArray();
        GameObject prompt = gm.Scene[(int)GameManager.SceneName.Prompt];
        GameObject gift = gm.Scene[(int)GameManager.SceneName.Gift];

        PromptCtrl pc = prompt.AddComponent<PromptCtrl>();
        Button(prompt, manager, "Close");
        pc.ShowNumT = Text("ShowNum", prompt);
        pc.Tips = Text("Tips", prompt);
        pc.Tips2 = Text("Tips2", prompt);
        pc.obj = Enumerable.Range(0, 14).Select(i => Make("Icon" + i, prompt)).ToArray();
        Button(pc.obj[5], gift, "WatchAdv");

        GiftCtrl gc = gift.AddComponent<GiftCtrl>();
        gc.Gift = Enumerable.Range(1, 9).Select(i => Button(Make("Gift" + i, gift), gift, "ChooseGift")).ToArray();
        gc.Bt_WatchAdv = Button(Make("Bt_WatchAdv", gift), gift, "WatchAdv");
        gc.ClearText = Make("ClearText", gift);
        Button(Make("Bt_GiftClose", gift), manager, "Close");

        GameObject menu = gm.Scene[(int)GameManager.SceneName.Menu];
        MenuCtrl mc = menu.AddComponent<MenuCtrl>();
        Button(menu, manager, "Close");
        GameObject prefabs = Make("Prefabs");
        mc.LsSavePoint = Trigger(Make("LsSavePoint", prefabs));
        mc.LsSavePoint.AddComponent<Renderer>();
        mc.LsSavePoint.AddComponent<ResurrectPos>();
        mc.Bt_LSpoint = Button(Make("Bt_LSpoint", menu), menu, "UseLSPoint");
        mc.Bt_Send = Button(Make("Bt_Send", menu), menu, "UseSend");
        Button(Make("Bt_Quit", menu), menu, "Quit");
        mc.Tip = Text("MenuTip", menu);

        GameObject reward = gm.Scene[(int)GameManager.SceneName.Reward];
        RewardCtrl rc = reward.AddComponent<RewardCtrl>();
        rc.TipObj = Text("RewardTipText", reward).gameObject;
        rc.BtnReward = Button(Make("Bt_GetReward", reward), reward, "GetReward");
        rc.RewardTip = Make("RewardTip", reward);
        rc.BtnReward.SetActive(false);
        rc.RewardTip.SetActive(false);
        rc.IF = Make("InputField", reward).AddComponent<InputField>();
        rc.IF.onEndEdit.Add(rc.EditEnd);
        Button(Make("Bt_RewardClose", reward), reward, "Close");

        GameObject result = gm.Scene[(int)GameManager.SceneName.Statistical];
        StatisticalCtrl sc = result.AddComponent<StatisticalCtrl>();
        sc.Page = new[] { Make("GameOver", result), Make("GameQuit", result) };
        Button(Make("Bt_Continue", sc.Page[0]), result, "Continue");
        Button(Make("Bt_ToQuit", sc.Page[0]), result, "Quit");
        sc.Btn_Reward = Make("Btn_Reward", sc.Page[0]);
        Text("GameOver_treasure", sc.Page[0]).gameObject.AddComponent<TextManger>().type = TextManger.ShowType.treasure;
        Button(Make("Bt_Recurrect", sc.Page[1]), result, "Recurrect");
        sc.Bt_adv = Button(Make("Bt_adv", sc.Page[1]), result, "WatchAdv");
        Button(Make("Bt_Back", sc.Page[1]), result, "Back");

        GameObject share = gm.Scene[(int)GameManager.SceneName.Share];
        ShareCtrl shc = share.AddComponent<ShareCtrl>();
        shc.white = Make("White", share);
        shc.white.AddComponent<Renderer>();
        shc.reward = new[] { Make("ShareReward", share), Make("ShareFReward", share) };
        shc.Bt_share = Button(Make("Bt_share", share), share, "Share");
        shc.Bt_shareF = Button(Make("Bt_shareF", share), share, "ShareF");
        shc.Bt_close = Button(Make("Bt_close", share), share, "Close");
        shc.Bt_shareT = new[] { Text("Bt_shareText", shc.Bt_share), Text("Bt_shareFText", shc.Bt_shareF) };
        shc.screenSprite = Make("ScreenShot", share).AddComponent<SpriteRenderer>();
        // A blank half-transparent placeholder for the overlay art.
        shc.secondSprite = new Texture2D(200, 100);
        shc.secondSprite.SetPixels32(Enumerable.Repeat(new Color32(255, 255, 255, 128), 200 * 100).ToArray());

        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Player>();
        player.AddComponent<Collider>();
        GameObject cam = Make("MainCamera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>().backgroundColor = new Color(0.2f, 0.4f, 0.6f);
        cam.AddComponent<CameraCtrl>();
        GameObject music = Make("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicCtrl>().Clip = Enumerable.Range(0, 15).Select(i => new AudioClip { name = "Sound" + i }).ToArray();
        Make("PlayerCtrl").AddComponent<PlayerCtrl>().Control = Enumerable.Range(0, 3).Select(i => Make("Control" + i)).ToArray();
        enemy = new GameObject("Enemy");
        foreach (TextManger.ShowType type in Enum.GetValues(typeof(TextManger.ShowType)))
        {
            Text("Text_" + type).gameObject.AddComponent<TextManger>().type = type;
        }
        for (int i = 1; i <= 9; i++)
        {
            TextMesh hint = Text("Teach" + i);
            hint.text = "提示" + i + "：向右前进";
            hint.transform.position = new Vector3(5 * i, 0, 0);
            hint.gameObject.AddComponent<Renderer>();
            hint.gameObject.AddComponent<Animation>();
            Trigger(hint.gameObject).AddComponent<TeachCtrl>();
        }
        GameObject click = Make("TeachClick");
        click.AddComponent<Animation>();
        click.AddComponent<TeachClick>().ps = click.AddComponent<ParticleSystem>();
        GameObject line = Make("JumpLine");
        line.AddComponent<Animation>();
        line.AddComponent<ParticleSystem>();
        JumpLine jl = line.AddComponent<JumpLine>();
        jl.bo_play = true;
        jl.LineId = 1;
        Trigger(Make("JumpTrigger")).AddComponent<JumpLineTrigger>().id = 1;
        GameObject ball = Make("ThornBall");
        ball.transform.position = new Vector3(3, 2, 0);
        ball.AddComponent<Rigidbody>().useGravity = false;
        ball.AddComponent<Collider>();
        ball.AddComponent<Renderer>();
        ThornBall tb = ball.AddComponent<ThornBall>();
        tb.StartDelay = 0.5f;
        tb.DelayTime = 3;
        GameObject tip = Make("Tip");
        tip.AddComponent<Renderer>();
        tip.AddComponent<Tip2>();
        Make("Bt_ShareOpen").AddComponent<ShareBtnCtrl>();
        GameObject revive = Trigger(Make("Revive"));
        revive.transform.position = new Vector3(10, 0, 0);
        revive.AddComponent<ResurrectPos>();

        // The level is loaded: every object but the screens and the prefabs wakes, in order.
        foreach (GameObject root in roots.Where(r => r != prefabs && !gm.Scene.Contains(r))) root.SetActive(true);
        gm.ChangeTo(GameManager.SceneName.Adventure);
        TJSDK.Instance.Setup();
        Engine.Run(0);
    }

    /// <summary>Runs one command; a wrong command or name throws with a one-line message.</summary>
    public static void Run(string command)
    {
        string[] w = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0] + "/" + w.Length)
        {
            case "open/2":
                GameManager.Instance.OpenScene(Enum.Parse<GameManager.SceneName>(w[1]));
                break;
            case "close/2":
                GameManager.Instance.CloseScene(Enum.Parse<GameManager.SceneName>(w[1]));
                break;
            case "click/2":
                tk2dUIItem button = Find(w[1]).GetComponent<tk2dUIItem>() ?? throw new ArgumentException(w[1] + " is no button");
                if (!OnTop(button.transform) || !button.Click()) Console.WriteLine(w[1] + " takes no tap now");
                break;
            case "enter/2":
            case "stay/2":
            case "exit/2":
                Touch(Find(w[1]), "OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1));
                break;
            case "active/3":
                Find(w[1]).SetActive(w[2] == "1");
                break;
            case "engage/2":
                if (w[1] == "1") GameData.MainPlayer.Enemy.Add(enemy);
                else GameData.MainPlayer.Enemy.Remove(enemy);
                break;
            case "set/3":
                Set(w[1], w[2]);
                break;
            case "wait/2":
                Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                return;
            case "pay/4":
                TJSDK.Instance.Pay(w[1], w[2], w[3], paid => Debug.Log("pay answered: " + (paid ? "paid" : "not paid")));
                break;
            case "show/2":
                Console.WriteLine(Show(Find(w[1])));
                break;
            default:
                if (w[0] != "type") throw new ArgumentException("unknown command: " + command);
                InputField field = Find("InputField").GetComponent<InputField>();
                if (!field.enabled || !field.gameObject.activeInHierarchy) throw new InvalidOperationException("the promo field takes no text now");
                field.text = command.Trim().Substring(4).Trim();
                foreach (Action<string> end in field.onEndEdit) end(field.text);
                break;
        }
        // The frame after a command delivers what the Java side answered.
        Engine.Run(0);
    }

    /// <summary>The current screen and what it shows.</summary>
    public static string Screen()
    {
        GameObject screen = GameManager.Instance.Scene[(int)GameManager.CurrentScene];
        return "[" + GameManager.CurrentScene + "] " + string.Join(", ", Shown(screen).Select(Label))
            + "\n[HUD] " + string.Join(", ", roots.Where(r => r.GetComponent<TextManger>() != null && r.activeSelf).Select(Label));
    }

    private static string Label(GameObject go)
    {
        TextMesh text = go.GetComponent<TextMesh>();
        return go.name + (text == null ? "" : " '" + text.text + "'");
    }

    private static GameObject[] roots = new GameObject[0];
    private static GameObject enemy;

    private static System.Collections.Generic.IEnumerable<GameObject> Shown(GameObject go)
    {
        return go.transform.Cast<Transform>().Select(t => t.gameObject).Where(c => c.activeSelf).SelectMany(c => new[] { c }.Concat(Shown(c)));
    }

    private static string Show(GameObject go)
    {
        Renderer renderer = go.GetComponent<Renderer>();
        Animation animation = go.GetComponent<Animation>();
        Camera camera = go.GetComponent<Camera>();
        return Label(go) + (go.activeInHierarchy ? " shown" : " hidden") + " at " + go.transform.position + " scale " + go.transform.localScale
            + (renderer == null ? "" : " colour " + renderer.material.color)
            + (animation == null ? "" : animation.isPlaying ? " playing" : " stopped")
            + (camera == null ? "" : " orthographicSize " + camera.orthographicSize);
    }

    /// <summary>A pop-up covers what lies under it: a button under one of the screens takes a tap only while that screen is current.</summary>
    private static bool OnTop(Transform t)
    {
        int screen = t == null ? -1 : Array.IndexOf(GameManager.Instance.Scene, t.gameObject);
        if (screen < 0) return t == null || OnTop(t.parent);
        return (GameManager.SceneName)screen == GameManager.CurrentScene;
    }

    private static GameObject Find(string name)
    {
        return Engine.Find(name) ?? throw new ArgumentException("no object named " + name);
    }

    /// <summary>The main player meets the trigger; a switched-off collider feels nothing.</summary>
    private static void Touch(GameObject trigger, string message)
    {
        Collider c = trigger.GetComponent<Collider>();
        if (c == null) throw new ArgumentException(trigger.name + " is no trigger");
        if (c.enabled && trigger.activeInHierarchy)
        {
            trigger.SendMessage(message, GameData.MainPlayer.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>A static field or property of a game class, as the missing level would set it.</summary>
    private static void Set(string name, string value)
    {
        string[] cf = name.Split('.');
        Type type = typeof(GameManager).Assembly.GetType(cf[0]) ?? throw new ArgumentException("no class " + cf[0]);
        BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
        FieldInfo field = type.GetField(cf[cf.Length - 1], flags);
        PropertyInfo property = type.GetProperty(cf[cf.Length - 1], flags);
        Type kind = field != null ? field.FieldType : property != null ? property.PropertyType : throw new ArgumentException("no static " + name);
        object v = kind.IsEnum ? Enum.Parse(kind, value) : Convert.ChangeType(value, kind, CultureInfo.InvariantCulture);
        if (field != null) field.SetValue(null, v);
        else property.SetValue(null, v);
    }

    /// <summary>A new object, a root woken at the end of Build, or a child shown with its parent.</summary>
    private static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            return go;
        }
        go.SetActive(false);
        roots = roots.Append(go).ToArray();
        return go;
    }

    private static TextMesh Text(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<TextMesh>();
    }

    private static GameObject Button(GameObject go, GameObject target, string method)
    {
        tk2dUIItem item = go.AddComponent<tk2dUIItem>();
        item.target = target;
        item.method = method;
        return go;
    }

    private static GameObject Trigger(GameObject go)
    {
        go.AddComponent<Collider>().isTrigger = true;
        return go;
    }
}
