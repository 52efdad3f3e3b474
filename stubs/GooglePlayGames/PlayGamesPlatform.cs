// Stand-in for the Google Play Games plug-in: the platform (Social.Active once activated) with a local
// player who signs in when asked, achievements and leaderboard scores recorded locally, saved games kept
// as files, and a real-time client that never has a room.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        // Stand-in only: achievement id -> progress (100 = unlocked), leaderboard id -> best score,
        // as reported by a signed-in player, for the host and tests to read.
        public static readonly Dictionary<string, double> ReportedAchievements = new Dictionary<string, double>();
        public static readonly Dictionary<string, long> ReportedScores = new Dictionary<string, long>();

        static PlayGamesPlatform s_instance;

        readonly LocalPlayer m_localUser = new LocalPlayer();
        readonly ISavedGameClient m_savedGame = new FileSavedGameClient();
        readonly IRealTimeMultiplayerClient m_realTime = new NoRoomClient();

        PlayGamesPlatform()
        {
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = new PlayGamesPlatform();
                return s_instance;
            }
        }

        /// <summary>
        /// The configuration is ignored in this stub, unlike the plug-in, which builds its client
        /// from it.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (s_instance == null)
                s_instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return m_localUser; }
        }

        public ISavedGameClient SavedGame
        {
            get { return m_savedGame; }
        }

        public IRealTimeMultiplayerClient RealTime
        {
            get { return m_realTime; }
        }

        public void SignOut()
        {
            m_localUser.SignOut();
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool success = m_localUser.authenticated;
            if (success)
            {
                double old;
                if (!ReportedAchievements.TryGetValue(achievementID, out old) || progress > old)
                    ReportedAchievements[achievementID] = progress;
            }
            if (callback != null)
                callback(success);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool success = m_localUser.authenticated;
            if (success)
            {
                long best;
                if (!ReportedScores.TryGetValue(board, out best) || score > best)
                    ReportedScores[board] = score;
            }
            if (callback != null)
                callback(success);
        }

        /// <summary>
        /// In this stub both UI calls write the locally recorded values to the log instead of
        /// opening the Play Games screens.
        /// </summary>
        public void ShowAchievementsUI()
        {
            string list = ReportedAchievements.Count == 0
                ? "none"
                : string.Join(", ", ReportedAchievements.Select(a => a.Key + " " + a.Value + "%"));
            EngineHost.Out.WriteLine("[PlayGames] achievements: " + list);
        }

        public void ShowLeaderboardUI()
        {
            string list = ReportedScores.Count == 0
                ? "none"
                : string.Join(", ", ReportedScores.Select(s => s.Key + " " + s.Value));
            EngineHost.Out.WriteLine("[PlayGames] leaderboards: " + list);
        }

        class LocalPlayer : ILocalUser
        {
            const string PlayerName = "Player";

            bool m_authenticated;

            public bool authenticated
            {
                get { return m_authenticated; }
            }

            public string userName
            {
                get { return m_authenticated ? PlayerName : string.Empty; }
            }

            // No profile picture is loaded.
            public Texture2D image
            {
                get { return null; }
            }

            /// <summary>
            /// Sign-in always succeeds at once here, with no sign-in screen, unlike the plug-in,
            /// where it can fail and report false.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                m_authenticated = true;
                EngineHost.Out.WriteLine("[PlayGames] signed in as " + PlayerName);
                if (callback != null)
                    callback(true);
            }

            public void SignOut()
            {
                m_authenticated = false;
            }
        }
    }
}
