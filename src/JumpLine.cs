/*
 * Replays a legacy animation while its line is on; PsPlay and PsStop show or hide new particles by
 * setting the start-color alpha.
 */
using UnityEngine;

public class JumpLine : MonoBehaviour
{
    public static JumpLine Instance;
    private ParticleSystem ps;

    public bool bo_play;
    public int LineId;
    
    void Start()
    {
        // Instance holds the last JumpLine to start, so calls through it reach that one line, and
        // only for a matching id.
        Instance = this;
        ps = GetComponent<ParticleSystem>();
    }
    void Update()
    {
        if (!animation.isPlaying && bo_play)
        {
            animation.Play();
        }
    }

    public void OpenLine(int id)
    {
        if (id == LineId)
        {
            bo_play = true;
        }
    }
    public void StopLine(int id)
    {
        if (id == LineId)
        {
            bo_play = false;
        }
    }
    void PsPlay()
    {
        ps.startColor = new Color(1, 1, 1, 1);
    }
    void PsStop()
    {
        ps.startColor = new Color(1, 1, 1, 0);
    }
}
