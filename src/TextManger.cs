/*
 * A TextMesh label that shows one game count, chosen by type. It subscribes to
 * GameEventManager.CheckData while enabled and refreshes at once on enable. Each event carries a
 * type number, and only labels whose type matches rewrite their text.
 */
using UnityEngine;

public class TextManger : MonoBehaviour
{
    public enum ShowType
    {
        light, //光点
        save,//存储点
        send,//赠送点
        Lslight,//当前存储点获得到的总光点数
        treasure,//宝箱获得数量
        AllLight,// 累计获得光点数量
        GiftNum,// 赠送数量
    };
    public ShowType type;


    //获得UI组件
    private TextMesh text;

    void Awake()
    {
        text = GetComponent<TextMesh>();
    }

    void OnEnable()
    {
        GameEventManager.CheckData += CheckData;
        CheckData((int)type);
    }
    void OnDisable()
    {
        GameEventManager.CheckData -= CheckData;
    }

    /// <summary>
    /// 传入 类型ID , 改变对应内容
    /// </summary>
    /// <param name="id"></param>
    void CheckData(int id)
    {
        // The id is the enum's position: light is 0, save is 1, and so on up to GiftNum at 6.
        if ((int)type == id)
        {
            switch (type)
            {
                case ShowType.light:
                    text.text = GameData.LightNum.ToString();
                    break;
                case ShowType.save:
                    text.text = GameData.SavePointNum.ToString();
                    break;
                case ShowType.send:
                    text.text = GameData.SendNum.ToString();
                    break;
                // Shows LightNum minus AdventureCtrl.LN, so 30 and 25 show 5.
                case ShowType.Lslight:
                    //当前存储点可收集的光点数
                    text.text = (GameData.LightNum - AdventureCtrl.LN).ToString();

                    break;
                case ShowType.treasure:
                    text.text = GameData.LsTreasure.Count.ToString();
                    break;
                case ShowType.AllLight:
                    // Adds the stored per-run count to the current one, so 12 and 5 show 17.
                    text.text = (GameData.LsLightNum + GameData.LightNum).ToString();
                    break;
                case ShowType.GiftNum:
                    text.text = "* " + GameData.TreasureNum.ToString();
                    break;
            }
        }
    }

   
}
