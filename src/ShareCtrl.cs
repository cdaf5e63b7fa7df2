/*
 * Each opening pauses the game, captures the main camera into an 1136x640 texture, stamps
 * secondSprite over it, saves the result as a PNG and shows it in screenSprite. A white cover
 * fades out, then the shot shrinks into place, and only then do the buttons appear, each step
 * started by the previous iTween's oncomplete. Every tween ignores the time scale, because the
 * game is paused at 0. Disabling restores time, frees the shown texture, deletes the PNG and turns
 * rewards back on.
 */
using UnityEngine;
using System.IO;
using BelviNia.Tools;

/// <summary>
/// 分享截屏
/// </summary>
public class ShareCtrl : MonoBehaviour
{

    public static ShareCtrl Instance;
    /// <summary>
    /// 奖励是否开启
    /// </summary>
    public static bool bo_reward = true;
    /// <summary>
    /// 开启截屏界面第几次 save图片
    /// </summary>
    public static int OpenCount = 0;
	
	public GameObject white;
	public GameObject[] reward;
	public TextMesh [] Bt_shareT;
	public SpriteRenderer screenSprite;
	public Texture2D secondSprite;
	public Camera tk2dCM;
	public GameObject Bt_share;
	public GameObject Bt_shareF;
	public GameObject Bt_close;

	private int id1,id2;// 保存图片逻辑使用内部变量
	private string filename;//截图保存地址

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        OpenCount++;
        tk2dCM = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

        if (bo_reward)
        {
            reward[0].SetActive(true);
            reward[1].SetActive(true);
            DateSetting.SetLocalPositionY(Bt_shareT[0].transform, 0.121f);
            DateSetting.SetLocalPositionY(Bt_shareT[1].transform, 0.121f);
        }
        else
        {

            reward[0].SetActive(false);
            reward[1].SetActive(false);
            DateSetting.SetLocalPositionY(Bt_shareT[0].transform, 0f);
            DateSetting.SetLocalPositionY(Bt_shareT[1].transform, 0f);
        }
        Bt_share.SetActive(false);
        Bt_shareF.SetActive(false);
        Bt_close.SetActive(false);
		
		DateSetting.SetColorA(white.renderer.material, 1f);
		screenSprite.transform.localScale = new Vector3(1,1,1);
		screenSprite.transform.localPosition = new Vector3(-5.69f, -3.2f, -0.1f);

        // The size is fixed at 1136 by 640 whatever the screen size, and the sprite below uses the
        // same rect.
        Texture2D temp = CaptureCamera(tk2dCM, new Rect(0, 0, 1136, 640));

        Texture2D capture = temp;
        temp = CombineTexture(temp, secondSprite);
        // CombineTexture returns a new texture, so the raw capture is destroyed here, and temp now
        // holds the merged one.
        Object.Destroy(capture);

        screenSprite.sprite = Sprite.Create(temp, new Rect(0, 0, 1136, 640), Vector2.zero);
		
		Time.timeScale = 0f;
		iTween.FadeTo(white, iTween.Hash("alpha",0, "ignoretimescale",true,
										 "time",0.3f,"easetype",iTween.EaseType.linear,
										 "oncompletetarget",gameObject, 
										 "oncomplete", "ShowScreenShot"));
    }
	//合并图片（两图左下角对齐，用第二张图覆盖第一张图）重复利用
	Texture2D CombineTexture(Texture2D t1, Texture2D t2)
    {
		// t2 must fit inside t1 in both sizes, or the indexes run past the arrays. Column x of t1
		// maps to column x - (t1.width - t2.width) of t2: with widths 1136 and 200, columns
		// 936..1135 take t2's 0..199. Rows 0..t2.height-1 are the bottom rows in Unity's pixel
		// order, so t2 lands in the bottom-right corner.
		Color32[] pic1 = t1.GetPixels32();
        Color32[] pic2 = t2.GetPixels32();
        for (int y = 0; y < t2.height; y ++)
        {
            for (int x = t1.width - t2.width; x < t1.width; x ++)
            {
                id1 = y * t1.width + x;
                id2 = y * t2.width + x - (t1.width - t2.width);
                // Fully transparent t2 pixels leave t1 untouched; others blend by t2's alpha, e.g.
                // alpha 128 with red 255 over red 0 gives about 128, and the result keeps the
                // larger alpha.
                if (pic2[id2].a > 0)
                {
                    pic1[id1] = new Color32((byte)((255 - pic2[id2].a) / 255f * pic1[id1].r + pic2[id2].a / 255f * pic2[id2].r), (byte)((255 - pic2[id2].a) / 255f * pic1[id1].g + pic2[id2].a / 255f * pic2[id2].g), (byte)((255 - pic2[id2].a) / 255f * pic1[id1].b + pic2[id2].a / 255f * pic2[id2].b), (pic1[id1].a <= pic2[id2].a) ? pic2[id2].a : pic1[id1].a);
                }
            }
        }
		Texture2D res = new Texture2D(t1.width, t1.height);
        res.SetPixels32(pic1);

        res.Apply();

        // The merged image is also written as a PNG, and its path is kept in filename for
        // OnDisable to delete.
        byte[] bytes = res.EncodeToPNG();
        filename = Application.persistentDataPath + "/Screenshot" + OpenCount.ToString() + ".png";
        File.WriteAllBytes(filename, bytes);

        return res;
    }
    //摄影机摄影
    Texture2D CaptureCamera(Camera camera, Rect rect)
    {
        // 创建一个RenderTexture对象
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
        // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机
        camera.targetTexture = rt;
        // Rendering into rt captures only this camera's view, at the size of rect.
        camera.Render();

        RenderTexture.active = rt;

        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);

        // ReadPixels reads from the active render texture, so RenderTexture.active must be rt at
        // this point.
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();
        // 重置相关参数，以使用camera继续在屏幕上显示
        camera.targetTexture = null;
        RenderTexture.active = null;
        Object.Destroy(rt);

        return screenShot;
    }

    void OnDisable()
    {
        Time.timeScale = 1f;
        // The merged texture is made anew at each opening, so the one shown is freed here.
        Object.Destroy(screenSprite.sprite.texture);
        // 删除截图
        File.Delete(filename);
        bo_reward = true;
    }

    void ShowScreenShot()
    {
        // The scale and the move both run for 0.2 s; only the move's completion calls ShowBt.
        iTween.ScaleTo(screenSprite.gameObject, iTween.Hash("scale", new Vector3(0.7f,0.7f,1),
                                                           "ignoretimescale", true,
                                                           "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(screenSprite.gameObject, iTween.Hash("position", new Vector3(-3.91f,-2.08f,-0.1f),
                                                            "ignoretimescale", true, "islocal", true,
                                                            "time", 0.2f, "easetype", iTween.EaseType.linear,
                                                            "oncompletetarget", gameObject,
                                                            "oncomplete", "ShowBt"));
    }

    void ShowBt()
    {
        Bt_share.SetActive(true);
        Bt_shareF.SetActive(true);
        Bt_close.SetActive(true);
    }

    void Share()
    {
      
    }
    void ShareF()
    {
       
    }

    public void Close()
    {
		GameManager.Instance.CloseScene(GameManager.CurrentScene);
    }


}
