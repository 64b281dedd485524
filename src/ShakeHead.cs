/*
 * Rocks the object about z when HappyHead is set, otherwise about y, at RotationSpeed degrees per
 * second; each time the angle leaves the 170 to 190 degree band the direction reverses, so it
 * swings back and forth around 180.
 */
using UnityEngine;

public class ShakeHead : MonoBehaviour
{
    public float RotationSpeed = 1f;
    public bool HappyHead = false;

    void Start()
    {
        
    }

    private void FixedUpdate()
    {
        if (HappyHead)
        {
            if (transform.rotation.eulerAngles.z > 190f || transform.rotation.eulerAngles.z < 170)
                RotationSpeed = RotationSpeed * -1f;
            transform.Rotate(0, 0, RotationSpeed * Time.fixedDeltaTime);
        }
        else
        {
            if (transform.rotation.eulerAngles.y > 190f || transform.rotation.eulerAngles.y < 170)
                RotationSpeed = RotationSpeed * -1f;
            transform.Rotate(0, RotationSpeed * Time.fixedDeltaTime, 0);
        }
    }
}
