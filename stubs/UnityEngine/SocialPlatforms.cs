// Stand-in for the Unity engine: the social API (UnityEngine.Social and the UnityEngine.SocialPlatforms
// interfaces) that a platform such as Google Play Games plugs into through Social.Active.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Unity's IUserProfile also carries id, isFriend and state, and ISocialPlatform has loading
    /// calls; this stub keeps only the members shown.
    /// </summary>
    public interface IUserProfile
    {
        string userName { get; }
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform s_active;

        // Until a platform is activated, the engine's own platform answers: no user signs in on it.
        public static ISocialPlatform Active
        {
            get
            {
                if (s_active == null)
                    s_active = new NoPlatform();
                return s_active;
            }
            set { s_active = value; }
        }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        class NoPlatform : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public string userName { get { return string.Empty; } }
            public Texture2D image { get { return null; } }
            public bool authenticated { get { return false; } }

            public void Authenticate(Action<bool> callback)
            {
                if (callback != null)
                    callback(false);
            }

            public void ReportProgress(string achievementID, double progress, Action<bool> callback)
            {
                if (callback != null)
                    callback(false);
            }

            public void ReportScore(long score, string board, Action<bool> callback)
            {
                if (callback != null)
                    callback(false);
            }

            public void ShowAchievementsUI()
            {
            }

            public void ShowLeaderboardUI()
            {
            }
        }
    }
}
