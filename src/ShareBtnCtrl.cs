/*
 * On each enable the button hides itself unless GameManager.Bo_Share is true.
 */
using UnityEngine;

public class ShareBtnCtrl : MonoBehaviour
{
    void OnEnable()
    {
        gameObject.SetActive(GameManager.Bo_Share);
    }
}
