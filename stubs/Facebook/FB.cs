// Stand-in for the Facebook SDK (not the real SDK): initializes locally and sends no events.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInit)
        {
            IsInitialized = true;
            onInit?.Invoke();
        }

        public static void ActivateApp() { }
        public static void LogAppEvent(string eventName, Dictionary<string, object> parameters = null) { }
        public static void LogPurchase(float amount, string currency, Dictionary<string, object> parameters = null) { }
    }
}
