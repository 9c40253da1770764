// Plain stand-in for Unity's Android player, com.unity3d.player.UnityPlayer: its current activity
// and the way the Java side sends messages to GameObjects.
namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static Activity currentActivity = new Activity();

        /// <summary>
        /// Queued; the next frame delivers it to the GameObject of that name.
        /// </summary>
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            UnityEngine.PlayerLoop.Post(gameObjectName, methodName, message);
        }
    }

    public class Activity
    {
        readonly object window = new object();

        public object getWindow()
        {
            return window;
        }
    }
}
