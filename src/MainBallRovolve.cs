/*
 * Spins BigBall about its y axis by RotationSpeed degrees each physics step.
 */
using UnityEngine;

public class MainBallRovolve : MonoBehaviour
{
    public float RotationSpeed = 1f;
    public GameObject BigBall;

    private void FixedUpdate()
    {
        BigBall.transform.Rotate(0, RotationSpeed, 0);
    }
}
