// Stand-in for Facebook's SDK (Facebook.Unity), not its code: nothing is sent; an app activation
// prints a line.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() => Engine.Log("facebook: app activated");
    }
}
