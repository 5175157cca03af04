using UnityEngine;
using ObvoZa.Frame;

public class TranslateObject : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        // Translates this object's subtree once, before its first frame.
        LanguageManager._instance.changeTextPart(this.gameObject);
    }

    void OnEnable()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
