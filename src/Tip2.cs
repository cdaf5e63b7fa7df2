/*
 * Floats upward 0.5 units per second while fading out over 0.8 s, then destroys itself 1.5 s after
 * enabling.
 */
using UnityEngine;
using System.Collections;

public class Tip2 : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine("Tip");
    }

    void Update()
    {
        transform.Translate(0, 0.5f * Time.deltaTime, 0);
    }

    IEnumerator Tip()
    {
        iTween.FadeTo(gameObject, 0, 0.8f);
        yield return new WaitForSeconds(1.5f);
        Destroy(gameObject);
    }
}
