/*
 * Shows the end-of-run page: page 0 when the main player is still active, otherwise page 1 with an
 * optional revive-by-ad button and an interstitial ad. Each opening also saves the level's best
 * light count, map pieces and treasures to PlayerPrefs and then clears the per-run lists.
 */
using UnityEngine;
using BelviNia.Tools;

/// <summary>
/// 结算页面UI控制
/// </summary>
public class StatisticalCtrl : MonoBehaviour
{

    public static StatisticalCtrl Instance;
    /// <summary>
    /// 0.GameOver   1.GameQuit
    /// </summary>
    public GameObject[] Page;
    public GameObject Bt_adv;
	public GameObject Btn_Reward;
	
    private int count;
	// Use this for initialization
	void Awake () {
	    Instance = this;	
	}

    void OnEnable()
    {
        //等第八章回合送设置为开启
        if (PlotManager.PlotID >= 8 && !PlayerPrefs.HasKey("FirstSend"))
        {
            // Runs only once, because the FirstSend key, once saved, stops it on later openings.
            PlayerPrefs.SetString("Role0", "1");
            PlayerCtrl.Instance.Close(2);
            PlayerPrefs.SetInt("FirstSend", 1);
        }

        for (int i = 0; i < Page.Length; i ++)
        {
            Page[i].SetActive(false);
        }
        if (GameData.MainPlayer.gameObject.activeSelf)
        {
            MusicCtrl.Instance.Play(11, false);
            Page[0].SetActive(true);
        }
        else
        {
            Page[1].SetActive(true);
            // The ad button shows only when ads are on and ResurrectPos.bo_Resurrect is true.
            if (!GameManager.Bo_Adv)
            {
                Bt_adv.SetActive(false);
            }
            else
            {
                if (ResurrectPos.bo_Resurrect)
                {
                    Bt_adv.SetActive(true);
                }
                else
                {
                    Bt_adv.SetActive(false);
                }
            }

            ++count;

            TJSDK.Instance.ShowInsert(string.Empty, null);
        }
        // Progress is saved after the page is shown, so the page still counts this level's
        // treasures, and it is kept whichever page shows.
        SaveAchieve();

    }
    void  OnDisable ()
    {
        // 数据道具容器清空
        GameData.LsMapPiece.Clear();
        GameData.LsTreasure.Clear();

    }
	private void Continue()
	{
		GameManager.Instance.CloseScene(GameManager.SceneName.Statistical);
	}
	private void Quit()
	{
		Page[0].SetActive(false);
		Page[1].SetActive(true);
	}
    // 复活
    public void Recurrect()
    {

        GameManager.Instance.CloseScene(GameManager.SceneName.Statistical);
        GameData.MainPlayer.gameObject.SetActive(true);
        GameEventManager.TriggerGameStart();
        GameEventManager.TriggerCheckCamera();

    }
    // 看广告复活
    private void WatchAdv()
    {
        // Revives only when the ad reports success; otherwise the page stays as it is.
        TJSDK.Instance.ShowIncent((success) => {
            if (success)
            {
                Recurrect();
            }
        }, null);
    }

    private void Back()
    {
        // Clearing bo_Resurrect hides the ad button on the next fail page until something sets the
        // flag again.
        ResurrectPos.bo_Resurrect = false;
        GameManager.Instance.ChangeTo(GameManager.SceneName.Adventure);
    }
	/// <summary>
    /// 存储信息
    /// </summary>
    public static void SaveAchieve()
    {
        //记录最大光点
      
        if (PlayerPrefs.GetInt("CollectionNum" + ChooseLVCtrl.CurrentLV.ToString(), 0) < GameData.LsLightNum)
        {
            // Keeps the best count per level: with CurrentLV 3, a stored 10 and LsLightNum 12, key
            // CollectionNum3 becomes 12, and a lower run leaves it unchanged.
            PlayerPrefs.SetInt("CollectionNum" + ChooseLVCtrl.CurrentLV.ToString(), GameData.LsLightNum);
        }
        //地图碎片记录
        foreach (string item in GameData.LsMapPiece)
        {
            PlayerPrefs.SetInt(item + ChooseLVCtrl.CurrentLV.ToString(), 1);
        }
        //宝箱记录 e.g: Treasure_1
        foreach (string item in GameData.LsTreasure)
        {
            // Keys are the item name plus the level, so Treasure_1 at level 3 is stored as
            // Treasure_13, set to 1.
            PlayerPrefs.SetInt(item + ChooseLVCtrl.CurrentLV.ToString() , 1);
        }
     
        // 数据道具容器清空
        GameData.LsMapPiece.Clear();
        GameData.LsTreasure.Clear();
    }

}
