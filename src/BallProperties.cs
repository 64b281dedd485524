/// <summary>
/// One move on the board: the cell (xPosition, yPosition) and, once it is checked, every line that
/// the mark completed with that line's score.
/// </summary>
public class BallProperties
{
    public int xPosition = 0;
    public int yPosition = 0;

    public int rowScore = 0;
    public int columnScore = 0;
    public int diagonalScore = 0;

    public bool ScoredOnRow = false;
    public bool ScoredOnColumn = false;
    public bool ScoredOnDiagonal = false;

    /// <summary>
    /// Set when the CPU could complete no line and took a random free cell.
    /// </summary>
    public bool RandomPosition = false;
}
