/*
 * Hides its object at start once no-ads is bought and registers it with PayManager for later
 * hiding. Pay buys order id 0; on success it saves pay_noad and hides registered objects.
 */
using UnityEngine;

public class noads_pay : MonoBehaviour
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

        PayManager._instance.noad_bind_object.Add(this.gameObject, 1);

    }

    public void Pay()
    {
        PayManager._instance.pay(0, 2.990f, "Remove advertising", () =>
        {
            PlayerPrefs.SetInt("pay_noad", 1);
            PayManager._instance.noadSuccess();
        });

    }
}
