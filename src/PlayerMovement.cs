/*
 * Runs a match between the player and the computer on a GameBoard. Start finds the 55 ball objects
 * and the line objects by name; each FixedUpdate first checks for the end of the round, then turns
 * a click or touch on a ball into a mark, and plays at most one computer move. A scoring move
 * keeps the turn: the player clicks again, while the LoadBallsSlowly coroutine sets CPU_Is_Playing
 * again after its 3-second display, so the computer plays once more. A round ends when no moves
 * remain, and the match ends when either side reaches 5 round wins.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using System.Collections;

public class PlayerMovement : MonoBehaviour
{
    private GameObject[] balls = new GameObject[55];
    private GameObject[] HorizontalLines = new GameObject[10];
    private GameObject[] VerticalLines = new GameObject[10];
    public PlayerControls controls;
    public bool ForTouchDevice;

    #region Static_Variables
    public static bool ResetPlayerScore;
    public static bool ResetCPUScore;

    /// <summary>
    /// Round points, shared by every instance; CPU_Score rises only when a computer scoring
    /// animation ends.
    /// </summary>
    public static int PlayerScore;
    public static int CPU_Score;
    #endregion

    #region Animations
    public Animator Player1Animation;
    public Animator Player2Animation;
    public Animator ArrowAnimation;
    #endregion

    #region Audio_Clips
    public AudioManager GameAudio;
    #endregion

    #region Particle_Effects
    public ParticleSystem Player1Particle;
    public ParticleSystem Player2Particle;
    #endregion    

    #region GameObjects
    private GameObject DiagonalLine;
    public GameObject NextButton;
    public GameObject GameOver;
    public GameObject WinnerPanel;
    #endregion   

    #region Score_Flags
    /// <summary>
    /// Computer's round points counted as soon as its move is chosen; CheckGameStatus compares
    /// against this rather than CPU_Score.
    /// </summary>
    private int ExactCPUScore = 0;
    /// <summary>
    /// True while the fire input is held; cleared on release or once a ball is hit.
    /// </summary>
    private bool KickBall = false;
    /// <summary>
    /// Requests one computer move on the next FixedUpdate.
    /// </summary>
    private bool CPU_Is_Playing = false;
    #endregion

    #region Game_and_MouseButton_flags
    // game flags etc.
    private bool Players_Turn = true;

    /// <summary>
    /// Rounds won; RestartGame leaves these alone, and 5 for either side ends the match.
    /// </summary>
    private int Player1Score = 0;

    private int Player2Score = 0;

    private bool GameIsRunning;

    /// <summary>
    /// True while LoadBallsSlowly runs; holds off the end-of-round check.
    /// </summary>
    private bool ProcessingAnimations;

    #endregion

    #region Game_Logic :D
    private GameBoard game;
    #endregion

    #region Start_New_Game
    /// <summary>
    /// game.RestartGame runs first so game.PlayerTurn already tells who opens, and the turn flags
    /// below follow from it.
    /// </summary>
    public void RestartGame()
    {
        NextButton.SetActive(false);
        game.RestartGame();
        ResetBalls();
        ResetScores();        
        ResetLines();

        if (game.PlayerTurn())
        {
            game.CPUTurn = false;
            CPU_Is_Playing = false;
            ArrowAnimation.SetInteger("PlayerChance", 1);
            Players_Turn = true;
        }
        else
        {
            Players_Turn = false;
            game.CPUTurn = true;
            ArrowAnimation.SetInteger("PlayerChance", 2);
            CPU_Is_Playing = true;
        }

        GameIsRunning = true;

        Player1Particle.Stop();
        Player2Particle.Stop();

        GameAudio.Play("BGMusic");
    }

    private void ResetLines()
    {
        for (int i = 0; i < 10; i++)
        {
            HorizontalLines[i].SendMessage("WipeLine");
            VerticalLines[i].SendMessage("WipeLine");
        }
        DiagonalLine.SendMessage("WipeLine");
    }

    private void ResetScores()
    {
        PlayerScore = 0;
        CPU_Score = 0;
        ExactCPUScore = 0;
        ResetPlayerScore = true;
        ResetCPUScore = true;
    }

    private void ResetBalls()
    {
        for (int i = 0; i < 55; i++)
        {
            balls[i].SendMessage("showDefaultBall");
        }
    }
    #endregion Start_New_Game

    #region Standard_Unity_Functions

    private void OnEnable()
        => controls.Enable();
    private void OnDisable()
        => controls.Disable();

    private void Awake()
    {
        game = new GameBoard();
        controls = new PlayerControls();
        CPU_Is_Playing = false;
        Players_Turn = true;

        controls.Player.Fire.started += ctx => Fire_started(ctx);
        controls.Player.Fire.canceled += ctx => Fire_canceled(ctx);

        ForTouchDevice = Application.isMobilePlatform;
    }

    /// <summary>
    /// Ball lookup follows GameBoard's triangle order, x from 0 to 9 with y below 10 - x, so
    /// balls[k] matches the k-th of the 55 cells; names look like "Ballx3y4", rows "R0" to "R9",
    /// columns "C0" to "C9" and the diagonal "D1".
    /// </summary>
    private void Start()
    {
        int maxElement = 10;
        int ballCount = 0;

        PlayerScore = 0;
        CPU_Score = 0;
        ExactCPUScore = 0;

        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < maxElement; j++)
            {
                balls[ballCount] = GameObject.Find("Ballx" + i.ToString() + "y" + j.ToString());
                ballCount++;
            }
            maxElement--;
        }

        for (int i = 0; i < 10; i++)
        {
            HorizontalLines[i] = GameObject.Find("R" + i.ToString());
        }

        for (int i = 0; i < 10; i++)
        {
            VerticalLines[i] = GameObject.Find("C" + i.ToString());
        }

        DiagonalLine = GameObject.Find("D1");

        GameIsRunning = true;
        GameAudio.Play("BGMusic");
        ArrowAnimation.SetInteger("PlayerChance", 1);
    }

    private void Fire_started(InputAction.CallbackContext obj)
    {
        KickBall = true;
    }

    private void Fire_canceled(InputAction.CallbackContext obj)
    {
        KickBall = false;
    }
    
    /// <summary>
    /// "Ballx" is five characters, so in "Ballx3y4" index 5 holds the x digit 3 and index 7 the y
    /// digit 4; one digit each covers 0 to 9.
    /// </summary>
    private BallProperties ParseBallName(string BallName)
    {
        BallProperties Ball = new BallProperties();

        Ball.xPosition = int.Parse(BallName.Substring(5, 1));
        Ball.yPosition = int.Parse(BallName.Substring(7, 1));

        return Ball;
    }

    /// <summary>
    /// With no moves left and no computer animation pending, the round goes to the player on a tie
    /// (PlayerScore &gt;= ExactCPUScore); clearing GameIsRunning stops this from firing again.
    /// Below 5 wins each the Next button offers another round, otherwise the winner panel shows.
    /// </summary>
    private void CheckGameStatus()
    {
        if (GameIsRunning && !ProcessingAnimations)
        {
            if (game.MovesRemaining <= 0)
            {
                Players_Turn = false;
                CPU_Is_Playing = false;
                GameIsRunning = false;                
                                
                if (PlayerScore >= ExactCPUScore)
                {                    
                    Player1Score++;
                    Player1Animation.SetInteger("Scored", Player1Score);
                    Player1Particle.Play();
                }
                else
                {                    
                    Player2Score++;
                    Player2Animation.SetInteger("Scored", Player2Score);
                    Player2Particle.Play();
                }


                if (Player1Score < 5 && Player2Score < 5)
                {                    
                    ArrowAnimation.SetInteger("PlayerChance", 0);
                    GameAudio.Pause("BGMusic");
                    NextButton.SetActive(true);
                }
                else
                {
                    GameOver.SetActive(true);

                    if (Player1Score > Player2Score)
                        WinnerController.PlayerWon = 1;
                    else
                        WinnerController.PlayerWon = 2;

                    ArrowAnimation.SetInteger("PlayerChance", 0);
                    GameAudio.Pause("BGMusic");
                    WinnerPanel.SetActive(true);
                }

            }
        }
    }

    private void FixedUpdate()
    {
        CheckGameStatus();

        // Players_Turn is cleared at once so no second move is taken before this one resolves; a
        // hit on an already marked ball restores it.
        if (Players_Turn && KickBall)
        {
            Ray ray;

            if (ForTouchDevice)
                ray = Camera.main.ScreenPointToRay(Touchscreen.current.position.ReadValue());
            else
                ray = Camera.main.ScreenPointToRay(Mouse.current.position.ReadValue());

            if (Physics.Raycast(ray, out var hit) && hit.collider.CompareTag("PlayBall"))
            {
                Players_Turn = false;

                BallProperties ball = ParseBallName(hit.collider.name);

                if (game.CheckPosition(ball.xPosition, ball.yPosition))
                {
                    // Marking comes before ScoredOnPosition so its line counts include this ball.
                    game.MarkPosition(ball.xPosition, ball.yPosition);

                    GameAudio.Play("P1Click");
                    hit.collider.gameObject.SendMessage("showBlueBall");
                    ball = game.ScoredOnPosition(ball);


                    if (ball.ScoredOnDiagonal)
                    {
                        GameAudio.Play("P1Score");
                        DiagonalLine.SendMessage("StartAnimation");
                        PlayerScore += ball.diagonalScore;
                    }

                    if (ball.ScoredOnColumn)
                    {
                        GameAudio.Play("P1Score");
                        VerticalLines[ball.xPosition].SendMessage("StartAnimation");
                        PlayerScore += ball.columnScore;
                    }

                    if (ball.ScoredOnRow)
                    {
                        GameAudio.Play("P1Score");
                        HorizontalLines[ball.yPosition].SendMessage("StartAnimation");
                        PlayerScore += ball.rowScore;
                    }

                    // No line scored, so the turn passes to the computer on the next step.
                    if (!ball.ScoredOnDiagonal && !ball.ScoredOnColumn && !ball.ScoredOnRow)
                    {
                        game.CPUTurn = true;
                        game.m_PlayerTurn = false;
                        CPU_Is_Playing = true;
                        ArrowAnimation.SetInteger("PlayerChance", 2);
                    }
                    else
                    {  
                        Players_Turn = true;                        
                    }

                }
                else
                {                    
                    Players_Turn = true;
                }

                KickBall = false;                
            }

        }

        // CPU_Is_Playing is cleared before playing so one request yields one move. A move scoring
        // several lines starts one coroutine per line, each adding its own score; a random move
        // starts one that hands the turn back.
        if (CPU_Is_Playing)
        {
            CPU_Is_Playing = false;
            game.m_PlayerTurn = false;
            BallProperties ball = game.LetCPUPlay();

            if (ball.ScoredOnRow)
            {                
                game.CPUTurn = false;
                ExactCPUScore += ball.rowScore;
                StartCoroutine(LoadBallsSlowly(ball.xPosition, ball.yPosition, 1, ball.rowScore));
                game.CPUTurn = true;
            }

            if (ball.ScoredOnColumn)
            {
                game.CPUTurn = false;
                ExactCPUScore += ball.columnScore;
                StartCoroutine(LoadBallsSlowly(ball.xPosition, ball.yPosition, 2, ball.columnScore));
                game.CPUTurn = true;
            }

            if (ball.ScoredOnDiagonal)
            {
                game.CPUTurn = false;
                ExactCPUScore += ball.diagonalScore;
                StartCoroutine(LoadBallsSlowly(ball.xPosition, ball.yPosition, 3, ball.diagonalScore));
                game.CPUTurn = true;
            }

            // game.CPUTurn stays false after a random move until the player's next non-scoring
            // move sets it again.
            if (ball.RandomPosition)
            {
                game.CPUTurn = false;                
                StartCoroutine(LoadBallsSlowly(ball.xPosition, ball.yPosition, 4, 0));
                CPU_Is_Playing = false;
                game.m_PlayerTurn = true;
            }
        }
    }
    #endregion Standard_Unity_Functions

    #region Slow_Launch
    /// <summary>
    /// Shows a computer move: 2 s before the ball turns, 1 s more before scoring. lineFlag 1 draws
    /// row yPosition, 2 column xPosition and 3 the diagonal, each adding score to CPU_Score and
    /// requesting another computer move; 4 returns the turn to the player.
    /// </summary>
    IEnumerator LoadBallsSlowly(int xPosition, int yPosition, int lineFlag, int score)
    {        
        ProcessingAnimations = true;

        GameObject CPUBall = GameObject.Find("Ballx" + xPosition.ToString() + "y" + yPosition.ToString());

        yield return new WaitForSeconds(2f);

        CPUBall.SendMessage("showBlueBall");
        GameAudio.Play("P2Click");

        yield return new WaitForSeconds(1f);

        switch (lineFlag)
        {
            case 1:
                CPU_Score += score;
                GameAudio.Play("P2Score");
                HorizontalLines[yPosition].SendMessage("StartCPUAnimation");
                CPU_Is_Playing = true;
                break;
            case 2:
                CPU_Score += score;
                GameAudio.Play("P2Score");
                VerticalLines[xPosition].SendMessage("StartCPUAnimation");
                CPU_Is_Playing = true;
                break;
            case 3:
                CPU_Score += score;
                GameAudio.Play("P2Score");
                DiagonalLine.SendMessage("StartCPUAnimation");
                CPU_Is_Playing = true;
                break;
            case 4:

                ArrowAnimation.SetInteger("PlayerChance", 1);
                Players_Turn = true;
                break;
        }

        ProcessingAnimations = false;
    }
    #endregion Slow_Launch
}
