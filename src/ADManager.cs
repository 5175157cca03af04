/*
 * Routes the game's ad, page and toast requests to static methods of the Java class named by
 * calssl, one call per request. The first instance is kept in _instance and across scene loads;
 * any later one destroys its own object in Awake. A rewarded video stores its two callbacks, then
 * asks Java to show it; Java's answer later calls videoSuccess or videoFalse by name, which runs
 * the stored callback.
 */
using System;
using UnityEngine;

namespace ObvoZa.Frame
{
    // The game's bridge to the Android side: the ads, the pages and the toasts, through the Java class calssl.
    public class ADManager : MonoBehaviour
    {
        public static ADManager _instance;
        public bool isGuoNei;
        public string calssl = "com.unity3d.player.MainActivity";
        Action videocallback;
        Action videocallbackfalse;
        void Awake()
        {
            if (_instance != null)
            {
                Destroy(this.gameObject);
            }
            else
            {
                _instance = this;
            }
            DontDestroyOnLoad(this.gameObject);
        }

        void callAndroid(string method, params object[] args)
        {
            AndroidJavaClass jc = new AndroidJavaClass(calssl);
            jc.CallStatic(method, args);
        }

        public void showInsert()
        {
            callAndroid("showInsert");
        }

        /// <summary>
        /// A new request before the answer replaces the callbacks of the last one.
        /// </summary>
        public void showVideo(Action onReward, Action onFail)
        {
            videocallback = onReward;
            videocallbackfalse = onFail;
            callAndroid("showVideo");
        }

        public void videoSuccess(string id)
        {
            print("==videoSuccess==");
            if (videocallback != null)
                videocallback();
        }

        public void videoFalse(string id)
        {
            print("==videoFalse==");
            if (videocallbackfalse != null)
                videocallbackfalse();
        }

        public void more()
        {
            callAndroid("more");
        }

        public void yizc()
        {
            callAndroid("yizc");
        }

        public void androidToast(string text)
        {
            callAndroid("toast", text);
        }
    }
}
