/*
 * When the main player enters, stops the JumpLine with this id and deactivates itself, so it fires
 * once.
 */
using UnityEngine;

public class JumpLineTrigger : MonoBehaviour {

    public int id;

   void OnTriggerEnter(Collider other)
   {
       if (other.CompareTag("Player") && other.GetComponent<Player>().PlayerID == GameData.MainPlayerID)
       {
           JumpLine.Instance.StopLine(id);
           gameObject.SetActive(false);
       }

   }
}
