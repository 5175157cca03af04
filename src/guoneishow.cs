/*
 * Shows this object only for language type 1 and then turns on loading the first time per run, as
 * the static flag lasts across scenes; otherwise hides both.
 */
using UnityEngine;
using ObvoZa.Frame;

public class guoneishow : MonoBehaviour
{
    public GameObject loading;
    static bool hasshow = false;
    void Start()
    {
        if (LanguageManager.getLanguageType() == 1)
        {
            gameObject.SetActive(true);
            if (loading && !hasshow)
            {
                hasshow = true;
                loading.SetActive(true);
            }
        }
        else
        {
            gameObject.SetActive(false);
            if (loading)
            {
                loading.SetActive(false);
            }
        }
    }

}
