// Stand-in for the game's Android side, not its Java code: the activity's language, the store, which always
// answers unpaid, the ads, the pages and the toast, each printing what it does; answers come back through
// UnitySendMessage, delivered by the engine's stand-in at the next frame.
using System;
using System.Globalization;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static MainActivity currentActivity = new MainActivity();

        public static void UnitySendMessage(string gameObject, string methodName, string message) =>
            UnityEngine.Engine.messages.Add((gameObject, methodName, message));
    }

    // The class that ADManager.calssl names.
    public class MainActivity
    {
        // 1 on a Chinese machine, 0 elsewhere: the codes that LanguageManager.getLanguageType maps to Chinese and English.
        public int getLanguageType() => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? 1 : 0;

        // The store: it never takes a payment here.
        public static void pay(int id, float price, string item)
        {
            Console.WriteLine("store: pay for item " + id + " at " + price.ToString(CultureInfo.InvariantCulture) + " (" + item + "): unpaid");
            UnityPlayer.UnitySendMessage("PayManager", "payFalse", id.ToString());
        }

        public static void showInsert() => Console.WriteLine("ads: an interstitial ad was shown");

        public static void showVideo()
        {
            Console.WriteLine("ads: a rewarded video was shown and watched");
            UnityPlayer.UnitySendMessage("ADManager", "videoSuccess", "");
        }

        public static void more() => Console.WriteLine("opens the more-games page");

        public static void yizc() => Console.WriteLine("opens the privacy policy");

        public static void toast(string text) => Console.WriteLine("toast: " + text);
    }
}
