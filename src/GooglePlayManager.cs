/*
 * Connects the game to Google Play Games: at start it configures and activates the Play Games
 * platform with saved games enabled, signs the player in and initializes the leaderboard,
 * achievement and cloud helpers. It is also the real-time multiplayer listener for PvP, encoding
 * this player's stats and battle actions as colon-separated text and decoding the peer's messages
 * into PVPDataManager and the PvP screens. Both message kinds share one wire format, a leading "0"
 * for stats or "1" for an action, sent unreliably and read back only in the unreliable branch. It
 * also turns completed quests into one-time achievement reports and pushes leaderboard scores.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SocialPlatforms;

/// <summary>
/// As a RealTimeMultiplayerListener, the Play Games plugin calls the On... methods below during
/// room setup and play.
/// </summary>
public class GooglePlayManager : MonoBehaviour, RealTimeMultiplayerListener {
    /// <summary>
    /// The first object to run Start keeps the static reference; later ones still run InitGPGS.
    /// </summary>
    [HeaderAttribute("Instance")]
    public static GooglePlayManager instance;

    [HeaderAttribute("Reperence Class")]
    public ReaderBoardManager m_cReaderBoardManager;
    public ArchieveManager m_cArchieveManager;

    public CloudManager m_cCloudManager;

    public PVP_FindPlayerGUI_Ctrl m_cPVP_FindPlayerGUI_Ctrl;
    public PVPGUI_Ctrl m_cPVPGUI_Ctrl;
    public PVP_Ctrl m_cPVP_Ctrl;
    public MainGUI_Ctrl m_cMainGUI_Ctrl;

    // Use this for initialization
    void Start( ) {
        if ( instance == null ) {
            instance = this;
        }

        InitGPGS( );
    }

    public void InitGPGS() {
        // The configuration is built and passed to InitializeInstance before Activate, which makes
        // PlayGamesPlatform the Social.Active implementation behind the Social calls in this
        // class.
        PlayGamesClientConfiguration _clientConfig =
            new PlayGamesClientConfiguration.Builder( ).EnableSavedGames( ).Build( );

        PlayGamesPlatform.InitializeInstance( _clientConfig );
        PlayGamesPlatform.Activate( );

        // Sign-in is asynchronous, so the helper initializations below start at once, without
        // waiting for its result.
        LoginGPGS( );
        
        m_cReaderBoardManager.InitReaderBoard( );
        m_cArchieveManager.InitArchieve( );

        m_cCloudManager.InitCloud( );
    }

    static Action<bool> ade;
    public void LoginGPGS() {
        // A second attempt is skipped when already signed in; the callback only logs the outcome
        // and changes no state.
        if ( Social.localUser.authenticated == true ) {
            return;
        }

        Social.localUser.Authenticate( ( bool success ) => {
            if ( success ) {
                LogManager.instance.Req_Report_Log( "GPGS Login Success", Enum.LOG.GPGS );
            }
            else {
                LogManager.instance.Req_Report_Log( "GPGS Login Fail", Enum.LOG.GPGS );
            }
        } );
    }

    public bool IsLoginGPGS() {
        return Social.localUser.authenticated;
    }

    public string SearchUser() {
        return string.Empty;
    }

    public void CreateRoom() {
    }

    public void CloseRoom() {
    }

    public string SendUserInformation() {
        return string.Empty;
    }

    public void MatchingUser() {
    }

    public void LogOutGPGS() {
        // The cast depends on InitGPGS having activated PlayGamesPlatform as Social.Active.
        if ( Social.localUser.authenticated == true ) {
            ( (PlayGamesPlatform)Social.Active ).SignOut( );
        }
    }

    /// <summary>
    /// Returns null, not an empty string, when signed out; SendToMessage concatenates this value
    /// into the stats packet.
    /// </summary>
    public string GetUserName() {
        if ( Social.localUser.authenticated == true ) {
            return Social.localUser.userName;
        }

        return null;
    }

    public Texture2D GetUserImage() {
        if ( Social.localUser.authenticated == true ) {
            return Social.localUser.image;
        }

        return null;
    }

    /// <summary>
    /// Signs the player out whenever the application quits.
    /// </summary>
    public void OnApplicationQuit() {
        LogOutGPGS( );
    }

    public void OnApplicationFocus( bool focus ) {
    }
    
    public void ShowRoom() {
    }

    public void OnLeftRoom() {
        LogManager.instance.Req_Report_Log( "OnLeftRoom", Enum.LOG.NETWORK );
    }

    public void OnPeersConnected( string[] val ) {
        LogManager.instance.Req_Report_Log( "OnPeersConnected val :" + val, Enum.LOG.NETWORK );
    }

    public void OnParticipantLeft( Participant val ) {
        LogManager.instance.Req_Report_Log( "OnParticipantLeft val :" + val, Enum.LOG.NETWORK );
    }

    public void OnPeersDisconnected( string[] val ) {
        LogManager.instance.Req_Report_Log( "OnPeersDisconnected val :" + val, Enum.LOG.NETWORK );
    }

    /// <summary>
    /// Decodes text packets from the peer. The bytes are read with Encoding.Default, the same
    /// encoding SendToMessage writes with, then split on ':' with empty pieces dropped. Only
    /// unreliable messages are handled, matching SendToMessage, which always sends unreliably.
    /// </summary>
    public void OnRealTimeMessageReceived( bool isReliable, string senderId, byte[] data ) {
        if ( data == null ) {
            return;
        }

        string receivedText = System.Text.Encoding.Default.GetString( data );
        // Fields are positional, so a dropped empty piece shifts every later index; for example a
        // stats packet with an empty name splits into 8 pieces and is rejected below.
        string[] splitDataArray = receivedText.Split( new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries );

        if ( splitDataArray.Length == 0 ) {
            return;
        }

        LogManager.instance.Req_Report_Log( "Receive OK! raw0: " + splitDataArray[ 0 ].ToString( ), Enum.LOG.NETWORK );

        if ( isReliable == false ) {
            // Stats layout: 0 kind, 1 name, 2 wins, 3 losses, 4 sword level, 5 damage, 6 heavy
            // damage, 7 HP, 8 defence damage, so at least 9 pieces are needed and every numeric
            // field used must parse.
            if ( splitDataArray[ 0 ] == "0" ) {
                int nEnemyLevel, nEnemyHP, nEnemyDamage, nEnemyHeavyDamage, nEnemyDefenceDamage;
                if ( splitDataArray.Length < 9
                    || int.TryParse( splitDataArray[ 4 ], out nEnemyLevel ) == false
                    || int.TryParse( splitDataArray[ 7 ], out nEnemyHP ) == false
                    || int.TryParse( splitDataArray[ 5 ], out nEnemyDamage ) == false
                    || int.TryParse( splitDataArray[ 6 ], out nEnemyHeavyDamage ) == false
                    || int.TryParse( splitDataArray[ 8 ], out nEnemyDefenceDamage ) == false ) {
                    LogManager.instance.Req_Report_Log( "Receive Fail! malformed INFORMATION packet", Enum.LOG.NETWORK );
                    return;
                }

                // The enemy is stored only after all five values parse; a malformed packet changes
                // nothing.
                PVPDataManager.Set_PVP_EnemyInfo( false,
                                                    nEnemyLevel,
                                                    nEnemyHP,
                                                    nEnemyDamage,
                                                    nEnemyHeavyDamage,
                                                    nEnemyDefenceDamage );

                // The panel shows the raw strings for name, level, damage and HP rather than the
                // parsed ints; wins, losses, heavy damage and defence are not displayed.
                string mPlayerName = Language_Data.Req_Get_Language_GUI( "ID_PVP_PLAYER_NAME" ) + ": " + Convert.ToString( splitDataArray[ 1 ] );
                string mPlayerSwordLevel = Language_Data.Req_Get_Language_GUI( "ID_PVP_SWORD_LEVEL" ) + ": " + Convert.ToString( splitDataArray[ 4 ] );
                string mPlayerDamage = Language_Data.Req_Get_Language_GUI( "ID_VIEW_ATTACK" ) + ": " + Convert.ToString( splitDataArray[ 5 ] );
                string mPlayerHP = Language_Data.Req_Get_Language_GUI( "ID_PVP_HP" ) + ": " + Convert.ToString( splitDataArray[ 7 ] );

                m_cPVP_FindPlayerGUI_Ctrl.lb_Enermy_Inform.text = mPlayerName + "\n"
                                                                + mPlayerSwordLevel + "\n"
                                                                + mPlayerDamage + "\n"
                                                                + mPlayerHP;
                // The parsed level also selects the enemy sword image.
                m_cPVP_Ctrl.Req_Load_EnemySwordImage( nEnemyLevel );
            }
            else if ( splitDataArray[ 0 ] == "1" ) {
                int result_Int;
                // Piece 1 is the integer value of Enum.ACTION; for example "1:3" becomes
                // (Enum.ACTION)3, and the cast accepts any int, even one with no named member.
                if ( splitDataArray.Length < 2 || int.TryParse( splitDataArray[ 1 ], out result_Int ) == false ) {
                    LogManager.instance.Req_Report_Log( "Receive Fail! malformed ACTION packet", Enum.LOG.NETWORK );
                    return;
                }
                Enum.ACTION mAction = (Enum.ACTION)result_Int;

                LogManager.instance.Req_Report_Log( "OnRealTimeMessageReceived ACTION / act : " + result_Int, Enum.LOG.NETWORK );
                m_cPVP_Ctrl.Req_EnermyAction( mAction );
            }
        }
        else {

        }
    }

    /// <summary>
    /// Once the room connects, our own stats go out first so the peer can fill in its enemy panel,
    /// then both matching screens are closed. A room that failed to connect does neither.
    /// </summary>
    public void OnRoomConnected( bool flag ) {
        LogManager.instance.Req_Report_Log( "OnRoomConnected flag :" + flag, Enum.LOG.NETWORK );
        if ( flag == false ) {
            return;
        }

        Participant get_self = PlayGamesPlatform.Instance.RealTime.GetSelf( );
        List<Participant> get_conncected = PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants( );

        SendToMessage( Enum.PACKETKIND.INFORMATION, Enum.ACTION.NONE );
        m_cPVP_FindPlayerGUI_Ctrl.Evt_Matching_OK( );
        m_cPVPGUI_Ctrl.Evt_Matching_Finish( );
    }

    // Send to Message
    public void SendToMessage( Enum.PACKETKIND PacketKind, Enum.ACTION PacketAction ) {
        // Builds "kind:data" text and sends it unreliably to all peers; when RealTime is null the
        // call does nothing.
        if ( PlayGamesPlatform.Instance.RealTime != null ) {
            // 메시지를 보냅니다.
            LogManager.instance.Req_Report_Log( "SendToMessage Kind :" + PacketKind + " / Action : " + PacketAction, Enum.LOG.NETWORK );

            string send_text = string.Empty;
            string kind_text = string.Empty;
            string datatext = string.Empty;

            switch ( PacketKind ) {
                case Enum.PACKETKIND.INFORMATION:
                    kind_text = "0";
                    // The stats are written in the order OnRealTimeMessageReceived reads them; a
                    // null name from GetUserName concatenates as an empty string.
                    datatext = GetUserName( )
                            + ":" + DataManager.PVP_Data.nWinCount
                            + ":" + DataManager.PVP_Data.nLooseCount
                            + ":" + DataManager.Sword_Value.nLevel
                            + ":" + PVPDataManager.m_nPlayerDamage
                            + ":" + PVPDataManager.m_nPlayerHeavyDamage
                            + ":" + PVPDataManager.m_nPlayerHP
                            + ":" + PVPDataManager.m_nPlayerDefenceDamage;
                    break;
                case Enum.PACKETKIND.ACTION:
                    kind_text = "1";
                    // Sends the enum's integer value; an action with value 3 gives "1:3".
                    datatext = ( (int)PacketAction ).ToString( );
                    break;
            }

            // A kind with no case above leaves both parts empty, so ":" is sent, which the
            // receiver splits into no pieces and drops.
            send_text = kind_text + ":" + datatext;

            byte[] msgData = System.Text.Encoding.Default.GetBytes( send_text );
            PlayGamesPlatform.Instance.RealTime.SendMessageToAll( false, msgData );
            LogManager.instance.Req_Report_Log( "Send OK! data: " + send_text, Enum.LOG.NETWORK );
        }
    }

    public void OnRoomSetupProgress(float val) {
        LogManager.instance.Req_Report_Log( "OnRoomSetupProgress val :" + val, Enum.LOG.NETWORK );
    }

    /// <summary>
    /// Walks quest progress by index: progress is the stored value divided by the table's
    /// ClearValue in float, so 50 of 50 gives 1.0 and counts as complete. Each completed quest sets
    /// the reward mark, and its achievement flag is set and reported only the first time, so later
    /// calls do not report it again. The quest, table and achievement lists are indexed together
    /// and need at least as many entries as m_arrQuestValue.
    /// </summary>
    public void Req_Update_Achievement() {
        bool bActiveQuestReward = false;

        for ( int i = 0 ; i < DataManager.Quest_List.m_arrQuestValue.Length ; i++ ) {
            float mProcess = (float)DataManager.Quest_List.m_arrQuestValue[ i ] / (float)Table_Data.m_lstQuest[ i ].ClearValue;

            if ( mProcess >= 1.0f ) {
                // The mark is set for any complete quest, whether or not its achievement was
                // reported earlier.
                bActiveQuestReward = true;

                if ( DataManager.Achievement_List.m_lstAchievements[ i ] == false ) {
                    DataManager.Achievement_List.m_lstAchievements[ i ] = true;

                    // Indexes 0 to 14 each map to one achievement and the same mission number; a
                    // complete quest past 14 sets its flag but reports nothing.
                    switch ( i ) {
                        case 0:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level1_Sword );

                            AdbrixManager.Instance.Report_Clear_Mission( 0 );
                            break;
                        case 1:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level2_Sword );

                            AdbrixManager.Instance.Report_Clear_Mission( 1 );
                            break;
                        case 2:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level3_Sword );

                            AdbrixManager.Instance.Report_Clear_Mission( 2 );
                            break;
                        case 3:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level1_Gem );

                            AdbrixManager.Instance.Report_Clear_Mission( 3 );
                            break;
                        case 4:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level2_Gem );

                            AdbrixManager.Instance.Report_Clear_Mission( 4 );
                            break;
                        case 5:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level3_Gem );

                            AdbrixManager.Instance.Report_Clear_Mission( 5 );
                            break;
                        case 6:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level1_Monster );

                            AdbrixManager.Instance.Report_Clear_Mission( 6 );
                            break;
                        case 7:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level2_Monster );

                            AdbrixManager.Instance.Report_Clear_Mission( 7 );
                            break;
                        case 8:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level3_Monster );

                            AdbrixManager.Instance.Report_Clear_Mission( 8 );
                            break;
                        case 9:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level1_Slide );

                            AdbrixManager.Instance.Report_Clear_Mission( 9 );
                            break;
                        case 10:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level2_Slide );

                            AdbrixManager.Instance.Report_Clear_Mission( 10 );
                            break;
                        case 11:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level3_Slide );

                            AdbrixManager.Instance.Report_Clear_Mission( 11 );
                            break;
                        case 12:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level1_Time );

                            AdbrixManager.Instance.Report_Clear_Mission( 12 );
                            break;
                        case 13:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level2_Time );

                            AdbrixManager.Instance.Report_Clear_Mission( 13 );
                            break;
                        case 14:
                            m_cArchieveManager.Req_ReportArchieve( ArchieveManager.ArchievedEnum.Archieve_Level3_Time );

                            AdbrixManager.Instance.Report_Clear_Mission( 14 );
                            break;
                    }
                }
            }
        }

        // Called once after the loop, so the mark is true when at least one quest is complete.
        m_cMainGUI_Ctrl.Req_Mark_QuestReward( bActiveQuestReward );
    }

    /// <summary>
    /// Reports the five stored leaderboard values, one call per board.
    /// </summary>
    public void Req_Update_Rank() {
        m_cReaderBoardManager.Req_ReportReaderBoard( ReaderBoardManager.ReaderBoardEnum.Readerboard_Sword, DataManager.ReaderBoard.Readerboard_Sword );
        m_cReaderBoardManager.Req_ReportReaderBoard( ReaderBoardManager.ReaderBoardEnum.Readerboard_Gem, DataManager.ReaderBoard.Readerboard_Gem );
        m_cReaderBoardManager.Req_ReportReaderBoard( ReaderBoardManager.ReaderBoardEnum.Readerboard_Monster, DataManager.ReaderBoard.Readerboard_Monster );
        m_cReaderBoardManager.Req_ReportReaderBoard( ReaderBoardManager.ReaderBoardEnum.Readerboard_PVP, DataManager.ReaderBoard.Readerboard_PVP );
        m_cReaderBoardManager.Req_ReportReaderBoard( ReaderBoardManager.ReaderBoardEnum.Readerboard_Boss, DataManager.ReaderBoard.Readerboard_Boss );
    }
}
