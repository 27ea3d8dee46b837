// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB). The sign-in service is not rebuilt:
// every login answers as cancelled by the user, so no one is ever logged in.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public interface ILoginResult
    {
        bool Cancelled { get; }
        string Error { get; }
    }

    public static class FB
    {
        class CancelledLogin : ILoginResult
        {
            public bool Cancelled => true;
            public string Error => null;
        }

        public static bool IsLoggedIn { get; private set; }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Debug.Log("Facebook login asked for " + string.Join(", ", permissions));
            callback(new CancelledLogin());
        }

        public static void LogOut() => IsLoggedIn = false;
    }
}
