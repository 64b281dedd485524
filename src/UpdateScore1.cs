/*
 * Mirrors PlayerMovement's static player score onto a TextMeshPro label each frame, setting the
 * Animator's "Changed" flag for 30 frames whenever the score rises. A reset request from
 * PlayerMovement resyncs the label, is cleared here, and skips the rest of that frame.
 */
using UnityEngine;
using TMPro;

public class UpdateScore1 : MonoBehaviour
{
    private int m_PlayerScore;
    private Animator animator;
    private bool PlayerAnimation;
    private int m_AnimationFrames;
    public TextMeshPro PlayerScoreText;
    public bool UpdatePlayerScore;

    public void ResetScores()
    {
        m_PlayerScore = PlayerMovement.PlayerScore;
        PlayerScoreText.text = m_PlayerScore.ToString();
    }

    // Start is called before the first frame update
    void Start()
    {
        m_PlayerScore = 0;
        m_AnimationFrames = 0;
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerMovement.ResetPlayerScore)
        {
            ResetScores();
            PlayerMovement.ResetPlayerScore = false;
            return;
        }

        // While UpdatePlayerScore is off, neither new scores nor a running animation countdown
        // advance.
        if (UpdatePlayerScore)
        {
            // Only increases are picked up here; a lower score appears only through a reset.
            if (PlayerMovement.PlayerScore > m_PlayerScore)
            {
                m_PlayerScore = PlayerMovement.PlayerScore;
                animator.SetBool("Changed", true);

                PlayerAnimation = true;
                PlayerScoreText.text = m_PlayerScore.ToString();
            }

            if (PlayerAnimation)
            {
                m_AnimationFrames++;
                // The count is in Update calls, so the flag's duration depends on frame rate.
                if (m_AnimationFrames >= 30)
                {
                    m_AnimationFrames = 0;
                    animator.SetBool("Changed", false);
                    PlayerAnimation = false;
                }
            }
        }
    }
}
