// Job 1: boot and title; the start button goes to the story on a first run, the story's end to the forge and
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
}
