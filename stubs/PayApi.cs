// Plain stand-in for the Java billing SDK, obey.quiet.PayApi. It charges nothing and answers
// unpaid; only a test's own call may set paid.
using System;
using com.unity3d.player;

namespace obey.quiet
{
    public static class PayApi
    {
        public static object activity;
        public static string handleName;
        public static bool paid;

        public static void onCreate(object activity)
        {
            PayApi.activity = activity;
        }

        public static void setHandleName(string name)
        {
            handleName = name;
        }

        /// <summary>
        /// Answers the handle with the charged pay id when paid, and empty when not.
        /// </summary>
        public static void doCharge(int payid, string payStr)
        {
            Console.WriteLine("charge " + payStr + ": " + (paid ? "paid" : "unpaid"));
            UnityPlayer.UnitySendMessage(handleName, "handleResult", paid ? payid.ToString() : "");
        }
    }
}
