// Stand-in for the Unity engine (not the real library): Gizmos, Social and WWW of a player with no editor, sign-in or network.
using System;

namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();

        sealed class LocalUser : SocialPlatforms.ILocalUser
        {
            public bool authenticated => false;
            public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
        }
    }

    // No network call is made: the request is done at once, with an error.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public WWW(string url) { this.url = url; }
        public string url { get; }
        public bool isDone => true;
        public string error => "no network in this player";
        public string text => "";
        public byte[] bytes => new byte[0];
        public override bool keepWaiting => false;
        public void Dispose() { }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}
