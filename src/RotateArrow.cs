/*
 * Spins Arrow about its x axis by RotationSpeed degrees each physics step.
 */
using UnityEngine;

public class RotateArrow : MonoBehaviour
{
    public GameObject Arrow;
    public float RotationSpeed = 1f;

    private void FixedUpdate()
    {
        Arrow.transform.Rotate(RotationSpeed, 0, 0);
    }
}
