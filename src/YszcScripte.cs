using UnityEngine;
using UnityEngine.UI;
using ObvoZa.Frame;

/// <summary>
/// Shown only when ADManager reports isGuoNei. clickMore forwards to ADManager.yizc.
/// </summary>
public class YszcScripte : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (!ADManager._instance.isGuoNei)
        {
            this.gameObject.SetActive(false);
        }
    }
    public void clickMore()
    {
        ADManager._instance.yizc();
    }
}
