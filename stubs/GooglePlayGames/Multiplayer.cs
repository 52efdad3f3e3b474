// Stand-in for the Google Play Games plug-in: real-time multiplayer. No room is ever created here, so
// the client has no participants and a message sent to all reaches no one.
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
        Participant()
        {
        }
    }

    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
        void OnLeftRoom();
        void OnParticipantLeft(Participant participant);
        void OnPeersConnected(string[] participantIds);
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }

    public interface IRealTimeMultiplayerClient
    {
        Participant GetSelf();
        List<Participant> GetConnectedParticipants();
        void SendMessageToAll(bool reliable, byte[] data);
    }

    class NoRoomClient : IRealTimeMultiplayerClient
    {
        public Participant GetSelf()
        {
            return null;
        }

        public List<Participant> GetConnectedParticipants()
        {
            return new List<Participant>();
        }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
        }
    }
}
