// Job 1: boot and title; the start button goes to the story on a first run.
using Xunit;

public class BootTest
{
    [Fact]
    public void Boot_shows_the_title_and_start_reaches_the_story()
    {
        using (GameRun run = new GameRun())
        {
            string title = run.Do("screen");
            Assert.Matches(@"TitleGUI_Ctrl/m_lbBtnStart: \S", title);
            Assert.Contains("music: Music/TITLE", title);
            Assert.Equal("TITLE", run.Get("DataManager.m_nGameState").ToString());

            string story = run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
            Assert.DoesNotContain("TitleGUI_Ctrl/", story);
            Assert.Contains("music: Music/STORY", story);
            Assert.False((bool)run.Get("DataManager.Tutorial.bStoryDone"));
            Assert.Contains("? TitleGUI_Ctrl#0 is not active", run.Do("click TitleGUI_Ctrl.Evt_Btn_GameStart"));
        }
    }
}
