// Stand-in for Unity's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms): the
// sign-in service cannot be had here, so every platform's local user answers false (not signed in).
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active = new SocialPlatforms.Local();
        public static SocialPlatforms.ILocalUser localUser => Active.localUser;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    // Unity's default platform.
    public class Local : ISocialPlatform
    {
        public ILocalUser localUser { get; } = new NotSignedInUser();
    }

    public class NotSignedInUser : ILocalUser
    {
        public bool authenticated => false;
        public void Authenticate(Action<bool> callback) => callback(false);
    }
}

// Namespaces that the scripts name in using lines only.
namespace UnityEngine.UI { }
namespace UnityEngine.Advertisements { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.SocialPlatforms.GameCenter { }
