// Stand-in for the Unity engine's Social API, a sign-in service that is not rebuilt: nobody is
// signed in, Authenticate answers false, and only a test's own call may set a user signed in.
using System;

namespace UnityEngine
{
    public static class Social
    {
        internal static bool conectado;
        public static LocalUser localUser { get; } = new LocalUser();
        public static SocialPlatform Active { get; } = new SocialPlatform();
    }

    public class LocalUser
    {
        public bool authenticated => Social.conectado;

        public void Authenticate(Action<bool> callback)
        {
            Console.WriteLine("Social: sign-in asked for; the stand-in answers no");
            callback(false);
        }
    }

    public class SocialPlatform
    {
        public void ShowAchievementsUI() => Console.WriteLine("Social: achievements screen asked for");
    }
}
