// Stand-in for the Google Play Games plug-in: the sign-in service cannot be had here, so its
// local user answers false (not signed in).
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public ILocalUser localUser { get; } = new NotSignedInUser();

        // Makes Play Games the platform that Social.localUser signs in with.
        public static void Activate() => Social.Active = new PlayGamesPlatform();
    }
}
