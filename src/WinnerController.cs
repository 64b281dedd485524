/*
 * Fills in the end-of-game message when other code sets the static PlayerWon to a positive value:
 * 1 means the player won, and any other positive value means the CPU won.
 */
using UnityEngine;
using TMPro;

public class WinnerController : MonoBehaviour
{
    public GameObject WinnerPanel;
    public static int PlayerWon;
    public TextMeshProUGUI Congrats;
    public TextMeshProUGUI YourMessage;
    public GameObject HappyFace;
    public GameObject SadFace;
    public AudioManager GameAudio;

    public void ClosePanel()
    {
        // Only hides the panel; the texts and faces stay as last set.
        WinnerPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerWon > 0)
        {
            int winner = PlayerWon;
            // Cleared before use so each result updates the panel and plays a sound once rather
            // than every frame.
            PlayerWon = 0;
            Debug.Log(winner);
            if (winner == 1) // Player 1 Won
            {
                Congrats.text = "Congratulations !!!";
                YourMessage.text = "You won the game";
                GameAudio.Play("Win");
                HappyFace.SetActive(true);
                SadFace.SetActive(false);
            }
            else // CPU Won
            {
                Congrats.text = "Sorry !!!";
                YourMessage.text = "You lost the game";
                GameAudio.Play("Lost");
                SadFace.SetActive(true);
                HappyFace.SetActive(false);
            }
        }
    }
}
