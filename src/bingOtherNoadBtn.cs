using UnityEngine;

public class bingOtherNoadBtn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int xx = PlayerPrefs.GetInt("pay_noad");
        if (xx == 1)
        {
            gameObject.active = false;
        }
        print("==haspaynoad==" + xx);

        PayManager._instance.noad_bind_object.Add(this.gameObject, 1);

    }



}
