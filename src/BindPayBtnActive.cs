/*
 * Shows PayManager's remove-ads button while this object is enabled, unless pay_noad is 1, and
 * hides it on disable. If PayManager isn't up yet, it retries once after a short Invoke delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class BindPayBtnActive : MonoBehaviour
{

    private void OnEnable()
    {

        if (PayManager._instance)
        {
            if (PlayerPrefs.GetInt("pay_noad") == 1)
            {

            }
            else
            {
                PayManager._instance.showRemoveAdBt();
            }
        }
        else
        {
            Invoke("iv", 0.01f);

        }

    }
    void iv()
    {
        if (PlayerPrefs.GetInt("pay_noad") == 1)
        {

        }
        else
        {
            PayManager._instance.showRemoveAdBt();
        }
    }
    private void OnDisable()
    {
        if (PayManager._instance)
            PayManager._instance.adbtn.SetActive(false);
    }
}
