/*
 * Drives the menu, help and dropdown scenes: button clicks that switch scenes or quit, volume
 * sliders saved across scenes and into the game, help paging, the dropdown sample's text, and the
 * turning of the menu ball and turn arrow.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuSceneTests : HostTests
{
    private static int Scene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void TheMenuButtonsLoadTheGameAndTheHelpAndExitQuits()
    {
        // Each click leaves the menu for another scene, so the menu is loaded again before the
        // next click.
        Program.Load(0);
        Program.Run("click Play");
        Assert.Equal(1, Scene);
        Program.Load(0);
        Program.Run("click Help");
        Assert.Equal(2, Scene);
        Program.Load(0);
        Assert.False(Program.Run("click Exit"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ASavedVolumeComesBackInANewHelpSceneAndSetsTheGamesVolume()
    {
        Program.Load(2);
        // With the new prefs file that HostTests gives each test, the sliders start at 1 and 0.8.
        Assert.Equal((1f, 0.8f), (Get<UnityEngine.UI.Slider>("Music").value, Get<UnityEngine.UI.Slider>("Effect").value));
        Program.Run("set Music 0.5");
        Program.Run("set Effect 0.25");
        Program.Run("click Back");
        // Back then Help builds a new help scene, which reads the values the sliders saved.
        Program.Run("click Help");
        Assert.Equal((0.5f, 0.25f), (Get<UnityEngine.UI.Slider>("Music").value, Get<UnityEngine.UI.Slider>("Effect").value));

        Program.Run("click Back");
        Program.Run("click Play");
        Program.Run("ball 0 0");
        Assert.Contains("BGMusic plays at volume 0.5,", Output.ToString());
        Assert.Contains("P1Click plays at volume 0.25", Output.ToString());
    }

    [Fact]
    public void TheHelpPagesTurnOneAtATimeAndStopAtBothEnds()
    {
        Program.Load(2);
        // Previous on the first page stays there, and the third Next from page 1 goes no further
        // than page 3.
        Program.Run("click Previous");
        Assert.True(Shown("Page1") && !Shown("Page2"));
        for (int i = 0; i < 3; i++)
            Program.Run("click Next");
        Assert.True(Shown("Page3") && !Shown("Page2"));
        Program.Run("click Previous");
        Assert.True(Shown("Page2") && !Shown("Page3") && !Shown("Page1"));
    }

    [Fact]
    public void TheDropdownSampleAsksForASelectionThenShowsBothValues()
    {
        Program.Load(3);
        Program.Run("click Show");
        Assert.Equal("Error: Please make a selection", Text("Text"));
        Program.Run("set DropdownWithPlaceholder 1");
        Program.Run("set DropdownWithoutPlaceholder 2");
        Program.Run("click Show");
        Assert.Equal("Selected values:\n2 - 1", Text("Text"));
    }

    [Fact]
    public void TheMenuBallAndTheTurnArrowTurn()
    {
        Program.Load(0);
        Program.Run("wait 1");
        // After one second of waiting, each object reads 51 degrees on its axis, to within 0.01.
        Assert.Equal(51f, Get<Transform>("BigBall").rotation.eulerAngles.y, 0.01f);
        Program.Load(1);
        Program.Run("wait 1");
        Assert.Equal(51f, Get<Transform>("Arrow").rotation.eulerAngles.x, 0.01f);
    }
}
