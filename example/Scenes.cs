// The host's part of the scenes: what each scene file would hold (objects, names, tags, components,
// public fields and button wiring), made in code, since no scene files or art ship here.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each builder goes under its build index, which LoadScene takes and the printed header shows:
    /// 0 menu, 1 game, 2 help, 3 dropdown sample.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenesInBuild[0] = MainMenu;
        SceneManager.scenesInBuild[1] = Game;
        SceneManager.scenesInBuild[2] = Help;
        SceneManager.scenesInBuild[3] = Dropdowns;
    }

    /// <summary>
    /// The new object joins the scene being built; as Engine.Load defers Awake until the builder
    /// returns, every field a builder sets is in place before any script's Awake reads it.
    /// </summary>
    private static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        GameObject o = new GameObject(name);
        // A null parent leaves the object at the root; a child counts as active only while its
        // parent is.
        o.transform.parent = parent?.transform;
        return o.AddComponent<T>();
    }

    private static GameObject Hidden(GameObject o)
    {
        // Hidden during the build, the object gets no OnDisable, and its scripts get no Awake
        // until something shows it.
        o.SetActive(false);
        return o;
    }

    private static Button Button(string name, Action onClick, GameObject parent = null)
    {
        Button button = Add<Button>(name, parent);
        // The listener stands in for the OnClick entry a scene file would hold.
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// The clip carries the sound's name so the printed sound line names it; only music loops, and
    /// volume 1 makes the printed volume equal the saved Music or Effect setting.
    /// </summary>
    private static Sound Sound(string name, bool isMusic = false) =>
        new Sound { name = name, clip = new AudioClip { name = name }, volume = 1f, pitch = 1f, loop = isMusic, isMusic = isMusic };

    private static LineDrawer Line(string name, float length)
    {
        LineDrawer line = Add<LineDrawer>(name);
        // The LineRenderer sits on the LineDrawer's own object; Print lists a line once its second
        // point is set.
        line.gameObject.AddComponent<LineRenderer>();
        line.LineLength = length;
        return line;
    }

    private static TextMeshPro Score(Component score)
    {
        // Each score object carries an Animator and a TextMeshPro that starts at "0".
        score.gameObject.AddComponent<Animator>();
        TextMeshPro text = score.gameObject.AddComponent<TextMeshPro>();
        text.text = "0";
        return text;
    }

    private static GameObject Face(string name, GameObject panel, bool happy)
    {
        ShakeHead face = Add<ShakeHead>(name, panel);
        face.HappyHead = happy;
        face.RotationSpeed = 50f;
        // Set at 180 degrees on the axis it shakes about.
        face.transform.rotation = happy ? Quaternion.Euler(0f, 0f, 180f) : Quaternion.Euler(0f, 180f, 0f);
        return Hidden(face.gameObject);
    }

    /// <summary>Scene 0: the main menu and its turning ball.</summary>
    public static void MainMenu()
    {
        MainPageController menu = Add<MainPageController>("MainMenu");
        // BigBall is a bare object with no components.
        menu.gameObject.AddComponent<MainBallRovolve>().BigBall = new GameObject("BigBall");
        Button("Play", menu.LoadGame);
        Button("Help", menu.LoadHelp);
        Button("Exit", menu.ExitApplication);
    }

    /// <summary>Scene 2: the help pages and the volume settings.</summary>
    public static void Help()
    {
        HelpMenuController help = Add<HelpMenuController>("HelpMenu");
        help.MusicSlider = Add<Slider>("Music");
        // Each change of a slider goes to the help menu's matching save method.
        help.MusicSlider.onValueChanged.AddListener(help.SaveMusicVolume);
        help.EffectSlider = Add<Slider>("Effect");
        help.EffectSlider.onValueChanged.AddListener(help.SaveEffectVolume);
        // Only Page1 starts shown.
        help.Pages = new[]
        {
            Page("Page1", "Mark one ball a turn. Mark the last free ball of a row, a column or the long diagonal to score its length and play again."),
            Hidden(Page("Page2", "When all 55 balls are marked, the higher score wins the round; a tie goes to you.")),
            Hidden(Page("Page3", "The first to win 5 rounds wins the match.")),
        };
        Button("Previous", help.ShowPreviousPage);
        Button("Next", help.ShowNextPage);
        Button("Back", help.ShowMainMenu);
    }

    private static GameObject Page(string name, string text)
    {
        TextMeshProUGUI page = Add<TextMeshProUGUI>(name);
        page.text = text;
        return page.gameObject;
    }

    /// <summary>Scene 3: the dropdown sample; its fields are private, set as a scene file sets them.</summary>
    public static void Dropdowns()
    {
        DropdownSample sample = Add<DropdownSample>("DropdownSample");
        TMP_Dropdown withPlaceholder = Add<TMP_Dropdown>("DropdownWithPlaceholder");
        // This dropdown starts at -1, which Print shows as option -1, while the other stays at its
        // default.
        withPlaceholder.value = -1;
        foreach (var (field, value) in new (string, Component)[] { ("text", Add<TextMeshProUGUI>("Text")),
            ("dropdownWithoutPlaceholder", Add<TMP_Dropdown>("DropdownWithoutPlaceholder")), ("dropdownWithPlaceholder", withPlaceholder) })
            typeof(DropdownSample).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sample, value);
        Button("Show", sample.OnButtonClick);
    }

    /// <summary>Scene 1: the board, its lines, scores, sounds and panels.</summary>
    public static void Game()
    {
        // The tag lets Camera.main find it; the camera stays at z = 0, so a ray from the screen
        // point (3, 2) runs along z and meets Ballx3y2 at z = 10.
        Add<Camera>("Main Camera").gameObject.tag = "MainCamera";

        // Ball (x, y) sits at the world point (x, y), in front of the orthographic camera.
        for (int x = 0; x < 10; x++)
            for (int y = 0; x + y < 10; y++)
            {
                BallController ball = Add<BallController>("Ballx" + x + "y" + y);
                ball.gameObject.tag = "PlayBall";
                ball.transform.position = new Vector3(x, y, 10f);
                // The sphere's default radius 0.5 means a press within 0.5 of a centre hits that
                // ball; centres lie one unit apart.
                ball.gameObject.AddComponent<SphereCollider>();
                ball.DefaultBall = new GameObject("DefaultBall");
                // The blue look starts hidden; Print shows @ exactly when BlueBall is active.
                ball.BlueBall = Hidden(new GameObject("BlueBall"));
            }

        for (int i = 0; i < 10; i++)
        {
            // Row i and column i both hold 10 - i balls, so each line is as long as the balls it
            // crosses.
            Line("R" + i, 10 - i).DrawHorizontal = true;
            Line("C" + i, 10 - i).DrawVertical = true;
        }
        // The diagonal line has length 10, the most balls any line here holds.
        Line("D1", 10).DrawDiagonal = true;

        AudioManager audio = Add<AudioManager>("AudioManager");
        // AudioManager.Play looks sounds up by these names; BGMusic alone is music.
        audio.Sounds = new[] { Sound("BGMusic", true), Sound("P1Click"), Sound("P1Score"), Sound("P2Click"), Sound("P2Score"), Sound("Win"), Sound("Lost") };

        UpdateScore1 score1 = Add<UpdateScore1>("YourScore");
        score1.PlayerScoreText = Score(score1);
        score1.UpdatePlayerScore = true;
        UpdateScore2 score2 = Add<UpdateScore2>("CPUScore");
        score2.CPUScoreText = Score(score2);
        score2.UpdateCPUScore = true;

        PlayerMovement player = Add<PlayerMovement>("GameController");
        player.GameAudio = audio;
        // These two Animators hold the Scored counts, and the arrow's one the PlayerChance value,
        // that Print shows.
        player.Player1Animation = Add<Animator>("YourRounds");
        player.Player2Animation = Add<Animator>("CPURounds");
        RotateArrow arrow = Add<RotateArrow>("Arrow");
        arrow.Arrow = arrow.gameObject;
        player.ArrowAnimation = arrow.gameObject.AddComponent<Animator>();
        player.Player1Particle = Add<ParticleSystem>("YourParticles");
        player.Player2Particle = Add<ParticleSystem>("CPUParticles");
        // The Next button starts hidden and calls RestartGame when clicked.
        player.NextButton = Hidden(Button("Next", player.RestartGame).gameObject);

        MainPageController gameOver = Add<MainPageController>("GameOver");
        // Menu is a child of GameOver, so hiding the panel hides it too and Find cannot reach it.
        Button("Menu", gameOver.LoadMainScene, gameOver.gameObject);
        player.GameOver = Hidden(gameOver.gameObject);

        WinnerController winner = Add<WinnerController>("WinnerPanel");
        winner.WinnerPanel = winner.gameObject;
        winner.GameAudio = audio;
        winner.Congrats = Add<TextMeshProUGUI>("Congrats", winner.gameObject);
        winner.YourMessage = Add<TextMeshProUGUI>("YourMessage", winner.gameObject);
        // The faces are hidden on their own as well, so showing the panel does not show them.
        winner.HappyFace = Face("HappyFace", winner.gameObject, true);
        winner.SadFace = Face("SadFace", winner.gameObject, false);
        Button("Close", winner.ClosePanel, winner.gameObject);
        // The whole panel, with Close and the texts, starts hidden.
        player.WinnerPanel = Hidden(winner.gameObject);
    }
}
