/*
 * Draws and blinks one scoring line on an attached LineRenderer. StartAnimation or
 * StartCPUAnimation sets the owner's colour and raises a flag; the next FixedUpdate moves point 1
 * along the axis chosen by the Draw flags and starts the blink, and WipeLine likewise collapses
 * the line on the next step. Start must run first, since every method uses the cached renderer.
 */
using System.Collections;
using UnityEngine;

public class LineDrawer : MonoBehaviour
{
    private Color CPULine = new Color(0f, 255f, 0f, 255f);
    private Color PlayerLine = new Color(0f, 255f, 255f, 255f);
    private Color BlinkingLine = new Color(0f, 0f, 0f, 255f);

    public float LineBlinkSpeed = 0.25f;
    private LineRenderer line;
    private bool StartDrawing;
    private bool EraseDrawing;
    private bool player;

    public bool DrawVertical;
    public bool DrawHorizontal;
    public bool DrawDiagonal;
    public float LineLength;

    /// <summary>
    /// Five cycles of black then the owner's colour, each half lasting LineBlinkSpeed, so 0.25 s
    /// gives 2.5 s in all and the line ends in the owner's colour.
    /// </summary>
    private IEnumerator SlowLaunch()
    {
        Color CurrentColor;

        if (player)
            CurrentColor = PlayerLine;
        else
            CurrentColor = CPULine;

        for (int ticks = 0; ticks < 5; ticks++)
        {
            line.startColor = BlinkingLine;
            line.endColor = BlinkingLine;

            yield return new WaitForSeconds(LineBlinkSpeed);

            line.startColor = CurrentColor;
            line.endColor = CurrentColor;

            yield return new WaitForSeconds(LineBlinkSpeed);
        }
    }

    private void Start()
    {
        line = GetComponent<LineRenderer>();
    }

    public void StartAnimation()
    {
        player = true;
        EraseDrawing = false;
        StartDrawing = true;

        line.startColor = PlayerLine;
        line.endColor = PlayerLine;
    }

    public void StartCPUAnimation()
    {
        player = false;
        EraseDrawing = false;
        StartDrawing = true;

        line.startColor = CPULine;
        line.endColor = CPULine;
    }

    public void WipeLine()
    {
        StartDrawing = false;
        EraseDrawing = true;
    }

    /// <summary>
    /// Each flag is cleared once acted on, so one request draws or erases once; the diagonal uses a
    /// fixed end point rather than LineLength, and erasing sets point 1 to the zero vector.
    /// </summary>
    private void FixedUpdate()
    {
        if (StartDrawing)
        {
            if (DrawVertical)
            {
                line.SetPosition(1, new Vector3(0f, LineLength, 0f));
                StartDrawing = false;
                StartCoroutine(SlowLaunch());
            }

            if (DrawHorizontal)
            {
                line.SetPosition(1, new Vector3(LineLength, 0f, 0f));
                StartDrawing = false;
                StartCoroutine(SlowLaunch());
            }

            if (DrawDiagonal)
            {
                line.SetPosition(1, new Vector3(14.6f, -19.5f, 0f));
                StartDrawing = false;
                StartCoroutine(SlowLaunch());
            }
        }

        if (EraseDrawing)
        {
            if (DrawVertical)
            {
                line.SetPosition(1, new Vector3(0f, 0f, 0f));
                EraseDrawing = false;
            }

            if (DrawHorizontal)
            {
                line.SetPosition(1, new Vector3(0f, 0f, 0f));
                EraseDrawing = false;
            }

            if (DrawDiagonal)
            {
                line.SetPosition(1, new Vector3(0f, 0f, 0f));
                EraseDrawing = false;
            }
        }

    }
}
