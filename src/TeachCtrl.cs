/*
 * Each tutorial tip takes its number from its object name and fires when the main player first
 * walks into it. Entering fades the tip in, or for some numbers opens the ScreenRange scene, locks
 * controls or runs a camera tour; leaving undoes that and turns the trigger off. CurrentHelpID is
 * static and shared by all tips, so reaching a tip disables every tip numbered at or below it the
 * next time they are enabled.
 */
using UnityEngine;
using System.Collections;

public class TeachCtrl : MonoBehaviour
{
    private int helpID;
    private TextMesh t;
    public static int CurrentHelpID;
    private string AllText;
    private int i;
    public ParticleSystem ps;
    // Use this for initialization
    void Awake()
    {
        // The name after its first five characters must parse as an integer, or int.Parse throws
        // here.
        helpID = int.Parse(name.Remove(0, 5));
        if (GetComponent<TextMesh>() != null)
        {
            t = GetComponent<TextMesh>();
        }
        if (helpID == 4)
        {
            UIEvents.t = t;
        }

    }
    void OnEnable()
    {
        if (GetComponent<TextMesh>() != null)
        {
            // Text tips start transparent each time and are faded in by iTween on entry.
            renderer.material.color = new Color(1, 1, 1, 0);
        }
        if (CurrentHelpID < helpID)
        {
            collider.enabled = true;
        }
        else
        {
            collider.enabled = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && other.GetComponent<Player>().PlayerID == GameData.MainPlayerID)
        {
            CurrentHelpID = helpID;
            switch (helpID)
            {
                case 1:
                    GameManager.Instance.OpenScene(GameManager.SceneName.ScreenRange);
                    iTween.FadeTo(gameObject, 1, 0.6f);
                    break;
                case 2:
                    iTween.FadeTo(gameObject, 1, 0.6f);
                    break;
                case 3:
                    // Tip 3 closes PlayerCtrl's control 0 on entry and reopens it on exit, with
                    // ScreenRange open in between.
                    PlayerCtrl.Instance.Close(0);
                    GameManager.Instance.OpenScene(GameManager.SceneName.ScreenRange);
                    break;
                case 4:
                    iTween.FadeTo(gameObject, 1, 0.6f);
                    StartCoroutine("Teach4");
                    // The full text is saved before the mesh is cleared so ShowText can type it
                    // out. The repeat interval of 1/length seconds after a 1 s delay spreads the
                    // typing over about one second.
                    AllText = t.text;
                    t.text = string.Empty;
                    InvokeRepeating("ShowText", 1, 1f / AllText.Length);
                    break;
                case 5:
                    iTween.FadeTo(gameObject, 1, 0.6f);
                    break;
                case 6:
                    iTween.FadeTo(gameObject, 1, 0.6f);
                    break;
                case 7:
                    iTween.FadeTo(gameObject, 1, 0.6f);
                    break;
                case 8:
                    iTween.FadeTo(gameObject, 1, 0.6f);
                    break;

                case 9:
                    iTween.FadeTo(gameObject, 1, 0.6f);
                    break;



            }
        }
    }
    void OnTriggerStay(Collider other)
    {
        // Any non-AI player keeps the animation looping here, not only the main player.
        if (other.CompareTag("Player") && !other.GetComponent<Player>().bo_AI && animation!=null)
        {
            if (!animation.isPlaying)
            {
                animation.Play();
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player") && other.GetComponent<Player>().PlayerID == GameData.MainPlayerID)
        {
            switch (helpID)
            {
                case 1:
                    GameManager.Instance.CloseScene(GameManager.SceneName.ScreenRange);
                    iTween.Stop(gameObject);
                    iTween.FadeTo(gameObject, 0, 0.8f);
                    break;
                case 2:

                    iTween.Stop(gameObject);
                    iTween.FadeTo(gameObject, 0, 0.8f);
                    break;
                case 3:
                    PlayerCtrl.Instance.Open(0);
                    GameManager.Instance.CloseScene(GameManager.SceneName.ScreenRange);
                    break;
                case 4:
                    iTween.Stop(gameObject);
                    iTween.FadeTo(gameObject, 0, 0.8f);
                    break;
                case 5:
                    iTween.Stop(gameObject);
                    iTween.FadeTo(gameObject, 0, 0.8f);
                    break;
                case 6:
                    iTween.Stop(gameObject);
                    iTween.FadeTo(gameObject, 0, 0.8f);
                    break;
                case 7:
                    iTween.Stop(gameObject);
                    iTween.FadeTo(gameObject, 0, 0.8f);
                    break;
                case 8:
                    iTween.Stop(gameObject);
                    iTween.FadeTo(gameObject, 0, 0.8f);
                    break;
                case 9:
                    iTween.Stop(gameObject);
                    iTween.FadeTo(gameObject, 0, 0.8f);
                    break;
            }
            // Turning the collider off makes a tip fire once per enable; OnEnable decides whether
            // it comes back.
            collider.enabled = false;

        }
    }

    void PsPlay()
    {
        if (ps != null)
        {
            ps.Play();
        }
    }

    void ShowText()
    {
        
        // Shows the first i characters: for "Hi", the calls show "", "H" and "Hi". Then i is 3,
        // which is more than 2, so i resets and the repeat stops.
        if (i <= AllText.Length)
        {
            t.text = AllText.Remove(i, AllText.Length - i);
            i++;
        }
        else
        {
            i = 0;
            CancelInvoke("ShowText");
        }
    }

    IEnumerator Teach4()
    {
        // With bo_move false and controls 0 and 1 closed, the camera flies to a fixed point and
        // zooms to 1.37 over 1.5 s, then holds until 3 s. It returns to the player's x at zoom 1
        // over 1.5 s, and control comes back 2 s later, 5 s in all.
        CameraCtrl.bo_move = false;
        PlayerCtrl.Instance.Close(0);
        PlayerCtrl.Instance.Close(1);
        CameraCtrl.Instance.MoveTo(new Vector3(19.32f, 0.16f, -10f), 1.5f);
        CameraCtrl.Instance.ZoomFactorTo(1.37f, 1.5f);
        yield return new WaitForSeconds(3);
        CameraCtrl.Instance.MoveTo(new Vector3(GameData.MainPlayer.transform.position.x, -0.028f, -10f), 1.5f);
        CameraCtrl.Instance.ZoomFactorTo(1f, 1.5f);
        yield return new WaitForSeconds(2);
        CameraCtrl.bo_move = true;
        PlayerCtrl.Instance.Open(0);
        PlayerCtrl.Instance.Open(1);
    }
}
