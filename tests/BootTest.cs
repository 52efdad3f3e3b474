// Boot and title; the start button goes to the story on a first run, the story's end to the forge and
// the tutorial, and a second start with the story done straight to the forge.
using Xunit;

public class BootTest
{
    [Fact]
    public void Boot_title_goes_to_the_story_then_the_forge_and_a_second_start_to_the_forge()
    {
        string path;
        using (GameRun run = new GameRun())
        {
            path = run.DataPath;
            string title = run.Do("screen");
            Assert.Matches(@"TitleGUI_Ctrl/m_lbBtnStart: \S", title);
            Assert.Contains("music: Music/TITLE", title);
            Assert.Equal("TITLE", run.Get("DataManager.m_nGameState").ToString());
            run.Do("wait 2");
            // The title's fan shows one sword per sword level.
            Assert.Equal(1, run.Get("GUIManager.instance.m_cGameManager.m_cTitle_Ctrl.m_objSwordObjects.transform.childCount"));

            string story = run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            Assert.DoesNotContain("TitleGUI_Ctrl/", story);
            Assert.Contains("music: Music/STORY", story);
            Assert.False((bool)run.Get("DataManager.Tutorial.bStoryDone"));
            Assert.Contains("? TitleGUI_Ctrl#0 is not active", run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart"));

            Assert.Contains("music: Music/SWORD_UPGRADE", run.Do("click StoryGUI_Ctrl.Evt_Btn_Skip"));
            Assert.True((bool)run.Get("DataManager.Tutorial.bStoryDone"));
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            Assert.Contains("TutorialWnd_Ctrl/m_arrHelpWnds[0]", run.Do("wait 2"));
            run.Do("quit");
        }
        using (GameRun run = new GameRun(path))
        {
            Assert.Contains("music: Music/TITLE", run.Do("screen"));
            string forge = run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            Assert.DoesNotContain("music: Music/STORY", forge);
            Assert.Contains("music: Music/SWORD_UPGRADE", forge);
            Assert.Contains("TutorialWnd_Ctrl/m_arrHelpWnds[0]", forge);
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
            Assert.Equal(1000000, run.Get("DataManager.Point_Data.nGold_Point"));
        }
    }

    // The start is the player's finger: a method no button calls, a button the game hides or disables, and a label
    // that is no input field are refused and change nothing.
    [Fact]
    public void Start_refuses_what_no_player_can_touch()
    {
        using (GameRun run = new GameRun().ToForge(close: true))
        {
            run.Do("click MainGUI_Ctrl.Evt_Btn_Quest");
            Assert.Contains("? InApp_Manager.Evt_Purchase_Success is not a button's handler", run.Do("click InApp_Manager.Evt_Purchase_Success"));
            Assert.Contains("? the button of MainGUI_Ctrl.Evt_Btn_HuntAttackDouble_ONOFF is not on screen", run.Do("click MainGUI_Ctrl.Evt_Btn_HuntAttackDouble_ONOFF"));
            Assert.Contains("? the button of Quest_ScrollItem.Evt_Btn_GetPoint is disabled", run.Do("click Quest_ScrollItem#0.Evt_Btn_GetPoint"));
            Assert.Contains("? GUI_Update_Ctrl.m_LbGold_Point is not an input field", run.Do("type GUI_Update_Ctrl.m_LbGold_Point 5"));
            Assert.Contains("? the button of MainGUI_Ctrl.Evt_Btn_Hunt is not on screen", run.Do("click MainGUI_Ctrl.Evt_Btn_Hunt"));
            run.Do("click MainGUI_Ctrl.Evt_Btn_PageClose");
            run.Do("click MainGUI_Ctrl.Evt_Btn_Hunt");
            Assert.Contains("? the button of StageSelcte_Wnd.Evt_Btn_Hunt_Stage is disabled", run.Do("click StageSelcte_Wnd.Evt_Btn_Hunt_Stage StageBtn_Object#1"));
            Assert.Equal(1000000, run.Get("DataManager.Point_Data.nGold_Point"));
            Assert.Equal(500, run.Get("DataManager.Point_Data.nAbrasive_Point"));
            Assert.False((bool)run.Get("AddOnDataManager.bHUNT_ATTACK_ON"));
            Assert.Equal("SWORD_UPGRADE", run.Get("DataManager.m_nGameState").ToString());
        }
    }
}
