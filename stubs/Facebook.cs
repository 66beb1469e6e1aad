/*
 * Stand-in for the Facebook SDK: no sign-in and no analytics. Init marks it initialised and calls
 * back; every other call prints what it was given.
 */
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized;

        /// <summary>
        /// onHideUnity is never called here, while the SDK calls it when its own screens cover or
        /// uncover the game.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            System.Console.WriteLine("FB.Init");
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp()
        {
            System.Console.WriteLine("FB.ActivateApp");
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions)
        {
            System.Console.WriteLine("FB.LogInWithReadPermissions " + string.Join(", ", permissions));
        }

        public static void LogOut()
        {
            System.Console.WriteLine("FB.LogOut");
        }

        public static void LogAppEvent(string logEvent)
        {
            System.Console.WriteLine("FB.LogAppEvent " + logEvent);
        }

        public static void LogPurchase(float logPurchase, string currency)
        {
            System.Console.WriteLine("FB.LogPurchase " + logPurchase + " " + currency);
        }
    }
}
