// Plain stand-in for the Java ad SDK, obey.quiet.ShowApi. It shows nothing on a screen: each call
// writes one line of what it shows, and keeps what shows now.
using System;
using com.unity3d.player;

namespace obey.quiet
{
    public static class ShowApi
    {
        public static object activity;
        public static string handleName;
        public static string banner;
        public static string fullAd;
        public static string icon;
        public static string last;
        static int iconX, iconY, iconW, iconH;

        static void Show(string line)
        {
            last = line;
            Console.WriteLine(line);
        }

        public static void init(object activity)
        {
            ShowApi.activity = activity;
        }

        public static void setHandleName(object activity, string name)
        {
            handleName = name;
        }

        public static void showBanner(object activity, string position)
        {
            banner = position;
            Show("banner shown: " + position);
        }

        public static void closeBannerAd(object activity)
        {
            banner = null;
            Show("banner closed");
        }

        public static void showFullAd(object activity, string type)
        {
            fullAd = type;
            Show("full-screen ad shown: " + type);
        }

        public static void MoreGame(object activity, string name)
        {
            Show("more games shown: " + name);
        }

        public static void showExitDialog(object activity, string text)
        {
            Show("exit dialog: " + text);
        }

        public static void showAlertDialog(string text)
        {
            Show("toast: " + text);
        }

        /// <summary>
        /// Plays the video to its end and answers the handle "1", which arrives on the next frame.
        /// </summary>
        public static void showVideo(object activity, string type)
        {
            Show("video played: " + type);
            UnityPlayer.UnitySendMessage(handleName, "handleResult", "1");
        }

        public static void showVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
        {
            icon = imgName;
            iconX = x;
            iconY = y;
            iconW = w;
            iconH = h;
            Show("video icon shown: " + imgName);
        }

        public static void hiddenVideoIcon()
        {
            icon = null;
        }

        public static bool checkVideoIconClick(float x, float y)
        {
            return icon != null && x >= iconX && x < iconX + iconW && y >= iconY && y < iconY + iconH;
        }
    }
}
