using UnityEngine;
using ObvoZa.Frame;

public class TranslateObject_enable : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Translates again on every enable, so text changed while hidden is converted too.
    /// </summary>
    void OnEnable()
    {
        changetext();
    }
    void changetext()
    {
        // Expects a Text component on this same object.
        print(GetComponent<UnityEngine.UI.Text>().text);
        LanguageManager._instance.changeTextPart(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
