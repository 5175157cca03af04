/*
 * Runs in-app purchases. pay stores success and failure callbacks, refuses a second purchase while
 * one is pending, and calls a static Java pay method on the class ADManager names. paySuccess,
 * payFalse and orderSuccess clear the pending flag and dispatch. Order id 0 is the remove-ads
 * product: it sets pay_noad and hides the button, the tip and every object in noad_bind_object.
 * orderCrash marks a pending order, and the next Awake replays the last saved order id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ObvoZa.Frame;

public class PayManager : MonoBehaviour
{

    public static PayManager _instance;
    [HideInInspector]
    public Dictionary<GameObject, int> noad_bind_object = new Dictionary<GameObject, int>();
    public GameObject adbtn;
    public GameObject noadtip;
    GameObject payobj;
    Action paycallback;
    Action paycallbackfalse;
    bool isPay;
    Action<int> register_order_cb;
    bool hasOrder;
    int hasOrderId;
    int curid;
    void Awake()
    {
        print("==Awake==");
        print(_instance);

        if (_instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
        // Replays the order id saved by pay after orderCrash set the flag, clearing the flag first
        // so the replay happens once.
        if (PlayerPrefs.GetInt("isorderCrash") == 1)
        {
            PlayerPrefs.SetInt("isorderCrash", 0);
            _instance.orderSuccess(PlayerPrefs.GetInt("cur_orderid").ToString());

        }

    }
    // Start is called before the first frame update
    void Start()
    {
        int payNoad = PlayerPrefs.GetInt("pay_noad");
        print("===haspaynoad==" + payNoad);
        if (payNoad == 1)
        {
            _instance.hideRemoveAdBt();
        }
        if (ADManager._instance.isGuoNei)//国内不显示
        {
            _instance.hideRemoveAdBt();
        }
        _instance.payobj = transform.Find("Canvas").Find("PayTest").gameObject;
        payobj = transform.Find("Canvas").Find("PayTest").gameObject;
    }

    public void showRemoveAdBt()
    {
        if (PlayerPrefs.GetInt("pay_noad") == 1)
        {
            _instance.adbtn.SetActive(false);
        }
        else _instance.adbtn.SetActive(true);
    }
    public void hideRemoveAdBt()
    {
        _instance.adbtn.SetActive(false);
    }
    public void click_showpay()
    {
        _instance.noadtip.SetActive(true);
    }
    public void click_colsepaytip()
    {
        _instance.noadtip.SetActive(false);
    }
    public void clickbtn_noad()
    {
        _instance.pay(0, 2.99f, "Remove advertising", () =>
        {
            print(_instance.adbtn);
            print(_instance.adbtn.activeSelf);
            _instance.adbtn.SetActive(false);
            _instance.noadtip.SetActive(false);
            PlayerPrefs.SetInt("pay_noad", 1);
            _instance.noadSuccess();
        });

    }



    public void pay1(int id, float price, string gooditem, System.Action action1)
    {
        // One purchase at a time: while isPay is set, a call shows a toast and returns without
        // starting a purchase.
        if (_instance.isPay)
        {
            if (ADManager._instance.isGuoNei)
            {

                ADManager._instance.androidToast( "在支付过程中，如果长时间没有响应，退出游戏，重新进入查看支付是否成功");
            }
            else
            {
                ADManager._instance.androidToast("In the process of payment, if there is no response for a long time, exit the game and re-enter to check whether the payment is successful");
            }
            return;
        }
        _instance.paycallback = action1;
        isPay = true;


        AndroidJavaClass jc = new AndroidJavaClass(ADManager._instance.calssl);
        jc.CallStatic("pay", id, price, gooditem);
    }

    public void pay(int id, float price, string gooditem, System.Action action1, System.Action payfalsecb = null)
    {
        _instance.paycallbackfalse = payfalsecb;
        _instance.pay1(id, price, gooditem, action1);

        // Saved after the native call. This is the id the crash replay passes to orderSuccess, so
        // a remove-ads purchase (id 0) replays as a no-ads unlock.
        PlayerPrefs.SetInt("cur_orderid", id);
        print("==orderSuccess=id=" + PlayerPrefs.GetInt("cur_orderid", 0));
    }

    /// <summary>
    /// If an order arrived before registration, the callback fires at once with its id and hasOrder
    /// clears; otherwise the callback waits for orderSuccess.
    /// </summary>
    public void register_ordercb(Action<int> orderCallback)
    {
        if (_instance.hasOrder)
        {
            orderCallback(hasOrderId);
            _instance.hasOrder = false;
        }
        else _instance.register_order_cb = orderCallback;
    }


    public void orderCrash()
    {
        PlayerPrefs.SetInt("isorderCrash", 1);
    }
    public void orderSuccess(string id)
    {



        // int.Parse throws on non-numeric text.
        int orderId = int.Parse(id);
        hasOrderId = orderId;
        // hasOrder stays set even after the registered callback runs, so a later register_ordercb
        // call also gets this id immediately.
        hasOrder = true;
        if (orderId == 0)
        {
            _instance.hideRemoveAdBt();
            _instance.noadtip.SetActive(false);
            PlayerPrefs.SetInt("pay_noad", 1);
            _instance.noadSuccess();
        }
        else if (_instance.register_order_cb != null)
            _instance.register_order_cb(orderId);


        _instance.isPay = false;


        print("==orderSuccess=id=" + id);
    }


    /// <summary>
    /// Destroyed keys test false and are skipped.
    /// </summary>
    public void noadSuccess()
    {
        foreach (var item in _instance.noad_bind_object)
        {
            if (item.Key)
                item.Key.SetActive(false);
        }
    }

    public void paySuccess(string id)
    {
        _instance.isPay = false;
        ADManager._instance.androidToast("购买成功");
        // Without an active object named PayManager, the success callback is not run, though isPay
        // is already cleared.
        if (GameObject.Find("PayManager") == null)
        {
            print("没有找到PayManager");
            return;
        }
        PayManager._instance.paycallback();

    }
    public void payFalse(string id)
    {
        _instance.isPay = false;
        ADManager._instance.androidToast("购买失败");
        print("==payFalse==");
        if (_instance.paycallbackfalse != null)
            _instance.paycallbackfalse();
    }
}
