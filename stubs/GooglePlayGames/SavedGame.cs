// Stand-in for the Google Play Games plug-in: saved games, kept as one file per saved game in
// Application.persistentDataPath + "/SavedGames/", with its total played time in seconds in "PlayedTime/" there.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime
    }

    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// This stub has only Success, so no call here reports a failure; the plug-in's enum also
        /// has error statuses.
        /// </summary>
        Success
    }

    public enum SelectUIStatus
    {
        SavedGameSelected,
        UserClosedUI
    }

    public interface ISavedGameMetadata
    {
        TimeSpan TotalTimePlayed { get; }
    }

    public class SavedGameMetadataUpdate
    {
        internal TimeSpan? PlayedTime;

        SavedGameMetadataUpdate()
        {
        }

        public class Builder
        {
            TimeSpan? m_playedTime;

            /// <summary>
            /// The description is ignored in this stub; only the played time is kept.
            /// </summary>
            public Builder WithUpdatedDescription(string description)
            {
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan playedTime)
            {
                m_playedTime = playedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate { PlayedTime = m_playedTime };
            }
        }
    }

    public interface ISavedGameClient
    {
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
            bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> callback);
    }

    // A saved game is known by its file name; a new snapshot picked in the UI has none until opened by name.
    class SavedGameFile : ISavedGameMetadata
    {
        public readonly string Filename;

        public SavedGameFile(string filename)
        {
            Filename = filename;
        }

        // What the last commit recorded for this saved game; zero for one never written.
        public TimeSpan TotalTimePlayed
        {
            get
            {
                string path = FileSavedGameClient.PlayedTimePath(Filename);
                return File.Exists(path) ? TimeSpan.FromSeconds(double.Parse(File.ReadAllText(path), System.Globalization.CultureInfo.InvariantCulture)) : TimeSpan.Zero;
            }
        }
    }

    class FileSavedGameClient : ISavedGameClient
    {
        static string Folder
        {
            get
            {
                string folder = Application.persistentDataPath + "/SavedGames/";
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        // The player picks the most recently written saved game; with none there, a new snapshot when
        // creating is offered, otherwise the picker is closed with nothing selected.
        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
            bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
        {
            // No picker is shown here, unlike the plug-in: maxDisplayedSavedGames and
            // showDeleteSaveUI are ignored.
            string newest = new DirectoryInfo(Folder).GetFiles()
                .OrderByDescending(f => f.LastWriteTimeUtc)
                .Select(f => f.Name)
                .FirstOrDefault();

            if (newest != null)
            {
                EngineHost.Out.WriteLine("[PlayGames] " + uiTitle + ": selected saved game " + newest);
                callback(SelectUIStatus.SavedGameSelected, new SavedGameFile(newest));
            }
            else if (showCreateSaveUI)
            {
                EngineHost.Out.WriteLine("[PlayGames] " + uiTitle + ": selected a new saved game");
                callback(SelectUIStatus.SavedGameSelected, new SavedGameFile(null));
            }
            else
            {
                EngineHost.Out.WriteLine("[PlayGames] " + uiTitle + ": no saved game, closed");
                callback(SelectUIStatus.UserClosedUI, null);
            }
        }

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            // The source and the conflict strategy are ignored here; the plug-in fetches the
            // snapshot, resolves conflicts and can report an error.
            callback(SavedGameRequestStatus.Success, new SavedGameFile(filename));
        }

        internal static string PlayedTimePath(string filename)
        {
            Directory.CreateDirectory(Folder + "PlayedTime/");
            return Folder + "PlayedTime/" + filename;
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            string filename = ((SavedGameFile)metadata).Filename;
            File.WriteAllBytes(Folder + filename, updatedBinaryData);
            if (updateForMetadata.PlayedTime.HasValue)
                File.WriteAllText(PlayedTimePath(filename), updateForMetadata.PlayedTime.Value.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
            EngineHost.Out.WriteLine("[PlayGames] saved game " + filename + " written (" + updatedBinaryData.Length + " bytes, "
                + (int)metadata.TotalTimePlayed.TotalSeconds + " s played)");
            callback(SavedGameRequestStatus.Success, metadata);
        }

        // A saved game opened but never written reads as empty.
        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> callback)
        {
            string path = Folder + ((SavedGameFile)metadata).Filename;
            byte[] data = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            EngineHost.Out.WriteLine("[PlayGames] saved game " + ((SavedGameFile)metadata).Filename + " read (" + data.Length + " bytes)");
            callback(SavedGameRequestStatus.Success, data);
        }
    }
}
