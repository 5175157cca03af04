using UnityEngine;

public class bingOtherNoadBtn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int payNoad = PlayerPrefs.GetInt("pay_noad");
        if (payNoad == 1)
        {
            gameObject.active = false;
        }
        print("==haspaynoad==" + payNoad);

        // Registered so that noadSuccess can hide it later. Dictionary.Add throws if the same
        // object registers twice.
        PayManager._instance.noad_bind_object.Add(this.gameObject, 1);

    }



}
