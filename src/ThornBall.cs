using UnityEngine;
using System.Collections;

public class ThornBall : MonoBehaviour
{

    public float StartDelay;
    public float DelayTime;
    private Vector3 StartPos, StartScale;
    private bool bo_Music, bo_Recorded;

    void OnBecameVisible()
    {
        bo_Music = true;
    }

    void OnBecameInvisible()
    {
        bo_Music = false;
    }

    void OnEnable()
    {
        // The position and scale at the first enable are where every later respawn starts, so a
        // ball switched off while it falls or scales in still comes back where it was placed.
        if (!bo_Recorded)
        {
            StartPos = transform.position;
            StartScale = transform.localScale;
            bo_Recorded = true;
        }

        StartCoroutine("Appear");

    }

    void OnDisable()
    {
        iTween.Stop(gameObject);
        StopCoroutine("Appear");
    }

    IEnumerator Appear()
    {
        yield return new WaitForSeconds(StartDelay);
        // Resets the motion left over from the last fall so that the ball appears still.
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        transform.localScale = new Vector3(0, 0, 1);
        transform.position = StartPos;
        // The sound plays only while the ball is on screen.
        collider.isTrigger = false;
        rigidbody.useGravity = false;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", StartScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.1f);
        if (bo_Music)
        {
             MusicCtrl.Instance.Play(14, false);
        }
        yield return new WaitForSeconds(1.4f);
        rigidbody.useGravity = true;
        // Each cycle takes StartDelay + 1.5 + (DelayTime - StartDelay), which is DelayTime + 1.5
        // s; DelayTime should be at least StartDelay.
        yield return new WaitForSeconds(DelayTime - StartDelay);
        // Starts a new run by name, so the StopCoroutine in OnDisable still ends it.
        StartCoroutine("Appear");
    }

}
