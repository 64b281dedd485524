using UnityEngine;

/// <summary>
/// One ball of the triangle: it shows its default look until it is marked, then the blue one.
/// </summary>
public class BallController : MonoBehaviour
{
    public GameObject DefaultBall;
    public GameObject BlueBall;

    public void showBlueBall()
    {
        DefaultBall.SetActive(false);
        BlueBall.SetActive(true);
    }

    public void showDefaultBall()
    {
        BlueBall.SetActive(false);
        DefaultBall.SetActive(true);
    }
}
