/*
 * Plays the game scene through typed commands: ball clicks, waits and button clicks. It then reads
 * ball colours, score texts, line colours and the turn arrow. The timings checked are those after
 * which the CPU moves, its score shows and completed lines are drawn.
 */
using UnityEngine;
using Xunit;

public class GameSceneTests : HostTests
{
    /// <summary>
    /// Line colours are compared exactly against these values, one for the player and one for the
    /// CPU.
    /// </summary>
    private static readonly Color PlayerLine = new Color(0f, 255f, 255f, 255f);
    private static readonly Color CPULine = new Color(0f, 255f, 0f, 255f);

    public GameSceneTests()
    {
        // xUnit makes a new instance for each test, so every test starts from its own load of the
        // game scene.
        Program.Load(1);
    }

    [Fact]
    public void AClickMarksAFreeBallBlueAndAMarkedBallNotAgain()
    {
        Program.Run("ball 9 0");
        Assert.True(Blue(9, 0));
        Assert.Contains("P1Click", Output.ToString());

        Output.GetStringBuilder().Clear();
        // The second click on the same ball plays no click sound, and the score of 1 from column 9
        // and the player's turn stay as they were.
        Program.Run("ball 9 0");
        Program.Run("wait 1");
        Assert.DoesNotContain("P1Click", Output.ToString());
        Assert.Equal("1", Text("YourScore"));
        Assert.Equal(1, Turn);
    }

    [Fact]
    public void AClickThatCompletesALineDrawsItInYourColourScoresAndKeepsTheTurn()
    {
        Program.Run("ball 0 9");
        Program.Run("wait 3");
        Assert.Equal(PlayerLine, Get<LineRenderer>("R9").startColor);
        Assert.Equal("1", Text("YourScore"));
        Assert.Equal(1, Turn);
        Assert.Contains("P1Score", Output.ToString());
    }

    [Fact]
    public void AClickThatCompletesNoLinePassesTheTurnAndTheCPUPlaysThreeSecondsLater()
    {
        Program.Run("ball 0 0");
        Assert.Equal(2, Turn);
        // The CPU has not yet moved at the moment the turn passes.
        Assert.False(Blue(9, 0));

        // The CPU completes column 9: its ball after 2 s, its score after 3 s.
        Program.Run("wait 3");
        Assert.True(Blue(9, 0));
        Assert.Equal("1", Text("CPUScore"));
        Program.Run("wait 3");
        Assert.Equal(CPULine, Get<LineRenderer>("C9").startColor);
    }

    [Fact]
    public void ARoundShowsNextCountsTheTieForYouAndNextStartsTheOtherSide()
    {
        // Forcing your score to equal the CPU's after every step makes the round a tie, which the
        // round counters credit to you.
        PlayRound(() => PlayerMovement.PlayerScore = PlayerMovement.CPU_Score);
        Assert.True(Shown("Next"));
        Assert.Equal((1, 0), (RoundsWon("YourRounds"), RoundsWon("CPURounds")));
        Assert.True(Get<ParticleSystem>("YourParticles").isPlaying);
        Assert.Contains("BGMusic paused", Output.ToString());

        Program.Run("click Next");
        Assert.False(Shown("Next"));
        Assert.False(Blue(0, 0) || Blue(9, 0) || Blue(0, 9));
        // Next clears the drawn lines, leaving C9's end point at the zero vector.
        Assert.Equal(default(Vector3), Get<LineRenderer>("C9").GetPosition(1));
        Assert.Equal(("0", "0"), (Text("YourScore"), Text("CPUScore")));
        // You opened the first round, so the CPU opens this one and, as in the board tests, takes
        // (9, 0) first.
        Assert.Equal(2, Turn);
        Program.Run("wait 2");
        Assert.True(Blue(9, 0));
    }

    [Theory]
    [InlineData(true, "You won the game", "Win", "HappyFace")]
    [InlineData(false, "You lost the game", "Lost", "SadFace")]
    public void TheFifthRoundWonEndsTheMatchWithTheWinnersPanel(bool youWin, string message, string sound, string face)
    {
        // You tie every round, so win each; or whatever you score stays below the CPU.
        for (int round = 1; round <= 5; round++)
        {
            Assert.False(Shown("GameOver"));
            if (round > 1)
                Program.Run("click Next");
            // A score of -100 forced after every step keeps you below the CPU, so the CPU takes
            // all five rounds.
            PlayRound(() => PlayerMovement.PlayerScore = youWin ? PlayerMovement.CPU_Score : -100);
        }
        Program.Run("wait 0.1");
        Assert.True(Shown("GameOver") && Shown("Menu"));
        Assert.Equal(message, Text("YourMessage"));
        Assert.Contains("[sound] " + sound, Output.ToString());
        Assert.True(Shown(face));

        // The face shakes about the axis it was set at 180 degrees on, within 170..190.
        Vector3 before = Get<Transform>(face).rotation.eulerAngles;
        Program.Run("wait 0.1");
        float angle = youWin ? Get<Transform>(face).rotation.eulerAngles.z : Get<Transform>(face).rotation.eulerAngles.y;
        Assert.NotEqual(before, Get<Transform>(face).rotation.eulerAngles);
        // The win face turns about z and the loss face about y; the check allows one degree beyond
        // 170..190.
        Assert.InRange(angle, 169f, 191f);

        // A later result of the other kind shows only its own face.
        WinnerController.PlayerWon = youWin ? 2 : 1;
        Program.Run("wait 0.1");
        Assert.False(Shown(face));

        Program.Run("click Close");
        Assert.False(Shown("WinnerPanel") || Shown(face));
        Program.Run("click Menu");
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void OnAMobilePlatformATouchMarksABall()
    {
        // The flag is set before reloading scene 1 so the new scene starts with it. It is cleared
        // in finally because it is static and the tests run one after another.
        Application.isMobilePlatform = true;
        try
        {
            Program.Load(1);
            Program.Run("ball 3 4");
            Assert.True(Blue(3, 4));
        }
        finally
        {
            Application.isMobilePlatform = false;
        }
    }
}
