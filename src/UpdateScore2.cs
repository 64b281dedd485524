/*
 * Mirrors PlayerMovement's static CPU score onto a TextMeshPro label, setting the Animator's
 * "Changed" flag when the score rises and clearing it after 30 Update calls.
 */
using UnityEngine;
using TMPro;

public class UpdateScore2 : MonoBehaviour
{
    private int m_CPUScore;
    private Animator animator;
    private bool CPUAnimation;
    private int m_AnimationFrames;
    public TextMeshPro CPUScoreText;
    public bool UpdateCPUScore;

    public void ResetScores()
    {
        m_CPUScore = PlayerMovement.CPU_Score;
        CPUScoreText.text = m_CPUScore.ToString();
    }

    // Start is called before the first frame update
    void Start()
    {
        m_CPUScore = 0;
        m_AnimationFrames = 0;
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Unlike the player-score reset, this does not return, so the same frame still runs the
        // checks below.
        if (PlayerMovement.ResetCPUScore)
        {
            ResetScores();
            PlayerMovement.ResetCPUScore = false;
        }


        // Only an increase is shown; a drop waits for a reset.
        if (UpdateCPUScore && PlayerMovement.CPU_Score > m_CPUScore)
        {
            m_CPUScore = PlayerMovement.CPU_Score;
            animator.SetBool("Changed", true);

            CPUAnimation = true;
            CPUScoreText.text = m_CPUScore.ToString();
        }

        // This countdown runs even when UpdateCPUScore is off, so a started animation still
        // finishes.
        if (CPUAnimation)
        {
            m_AnimationFrames++;
            if (m_AnimationFrames >= 30)
            {
                m_AnimationFrames = 0;
                animator.SetBool("Changed", false);
                CPUAnimation = false;
            }
        }
    }
}
