/*
 * Keeps the state of a triangular board of 55 cells, where a cell (x, y) exists only when x + y is
 * at most 9, and scores completed lines on it. A cell's column is every cell sharing its x, its
 * row every cell sharing its y, and the single diagonal runs from (0, 9) to (9, 0) along the long
 * edge. MarkPosition is the one path that fills a cell: it lowers MovesRemaining and rebuilds the
 * list of empty cells that LetCPUPlay draws random moves from. ScoredOnPosition judges a move the
 * caller has already marked, while LetCPUPlay chooses and marks the computer's move before judging
 * it.
 */
using UnityEngine;

public class GameBoard
{
    /// <summary>
    /// 1 means marked and 0 empty; only the triangle x + y &lt;= 9 is written or read, so the other
    /// 45 entries stay 0 and are never consulted.
    /// </summary>
    private int[,] marks = new int[10, 10];
    /// <summary>
    /// Empty cells in row-major order over the triangle, rebuilt after every mark; its length
    /// equals MovesRemaining, so any index in [0, MovesRemaining) names an empty cell.
    /// </summary>
    private Ball[] balls;

    private const int maxBalls = 10;
    /// <summary>
    /// Counts games started; RestartGame uses its parity to choose who opens.
    /// </summary>
    private int m_GameCount = 1;

    /// <summary>
    /// Empty cells left, starting at the triangle's size 10 + 9 + ... + 1 = 55; it must equal the
    /// number of zero cells in marks, since UpdateRemainingBalls sizes its array from it.
    /// </summary>
    public int MovesRemaining = 55;
    public bool m_PlayerTurn = true;
    /// <summary>
    /// LetCPUPlay returns without moving while this is false.
    /// </summary>
    public bool CPUTurn = false;
    public bool CPURandom = false;

    private class Ball
    {
        public int x = 0;
        public int y = 0;
        public int ScoreValue = 0;
    }

    public GameBoard()
    {
        FillZeros();
    }

    /// <summary>
    /// Clears the triangle and rebuilds the empty-cell list; MovesRemaining must already be back at
    /// 55, or UpdateRemainingBalls would index past an array sized for fewer cells.
    /// </summary>
    private void FillZeros()
    {
        int maxElements = maxBalls;

        balls = new Ball[MovesRemaining];
        for (int i = 0; i < MovesRemaining; i++)
        {
            balls[i] = new Ball();
        }

        // Row i holds 10 - i cells, so maxElements shrinks each pass: 10, 9, ..., 1.
        for (int i = 0; i < maxBalls; i++)
        {
            for (int j = 0; j < maxElements; j++)
            {
                marks[i, j] = 0;
            }

            maxElements--;
        }

        UpdateRemainingBalls();
    }

    /// <summary>
    /// Allocates MovesRemaining entries and fills them from the zero cells of marks, in the same
    /// triangle order as FillZeros; if the counts disagree, extra zero cells index past the array
    /// and a shortfall leaves trailing entries at (0, 0).
    /// </summary>
    private void UpdateRemainingBalls()
    {
        balls = new Ball[MovesRemaining];
        for (int i = 0; i < MovesRemaining; i++)
        {
            balls[i] = new Ball();
        }

        int maxElements = maxBalls;
        int index = 0;

        for (int i = 0; i < maxBalls; i++)
        {
            for (int j = 0; j < maxElements; j++)
            {
                if (marks[i, j] == 0)
                {
                    balls[index].x = i;
                    balls[index].y = j;
                    index++;
                }
            }

            maxElements--;
        }
    }

    /// <summary>
    /// Chooses, marks and scores the computer's move. Preference runs: a column missing one cell,
    /// then a row missing one cell, then the diagonal missing one cell, and only then a random
    /// empty cell. After completing a line, the lines crossing the chosen cell are re-checked, so
    /// one move can score several lines. When CPUTurn is false the new BallProperties comes back
    /// untouched.
    /// </summary>
    public BallProperties LetCPUPlay()
    {
        BallProperties ball = new BallProperties();

        if (CPUTurn)
        {
            int i, j;

            int maxElement = maxBalls;
            int markedCount;
            int ConsecutiveXPosition = -1;
            int ConsecutiveYPosition = -1;

            for (i = 0; i < maxBalls; i++)
            {
                // Count marks in column x = i, which has maxElement = 10 - i cells, remembering
                // the last empty cell seen.
                markedCount = 0;

                for (j = 0; j < maxElement; j++)
                {
                    if (marks[i, j] == 1)
                    {
                        markedCount++;
                    }
                    else
                    {
                        ConsecutiveXPosition = i;
                        ConsecutiveYPosition = j;
                    }
                }

                // cpu can dirctly score on column
                if (markedCount == maxElement - 1)
                {
                    // Exactly one cell is empty, so the remembered cell is that one. Example:
                    // column x = 2 has 8 cells; with 7 marked the computer takes the eighth and
                    // columnScore is 8. For column x = 9, a single empty cell already gives
                    // markedCount 0 == 1 - 1.
                    ball.xPosition = ConsecutiveXPosition;
                    ball.yPosition = ConsecutiveYPosition;
                    ball.columnScore = markedCount + 1;
                    ball.ScoredOnColumn = true;
                    
                    // Marking before the row and diagonal checks lets those counts include the new
                    // cell.
                    MarkPosition(ConsecutiveXPosition, ConsecutiveYPosition);

                    // The crossing row y = ConsecutiveYPosition holds 10 - y cells, x from 0 to 9
                    // - y.
                    int maxRowElements = maxBalls - ConsecutiveYPosition;

                    markedCount = 0;

                    for (int l = 0; l < maxRowElements; l++)
                    {
                        if (marks[l, ConsecutiveYPosition] == 1)
                        {
                            markedCount++;
                        }
                    }

                    if (markedCount == maxRowElements)
                    {
                        ball.rowScore = markedCount;
                        ball.ScoredOnRow = true;
                    }

                    // Every listed pair has x + y = 9, so the cell is on the diagonal and the full
                    // 10-cell diagonal is counted.
                    if ((ConsecutiveXPosition == 0 && ConsecutiveYPosition == 9) ||
                        (ConsecutiveXPosition == 1 && ConsecutiveYPosition == 8) ||
                        (ConsecutiveXPosition == 2 && ConsecutiveYPosition == 7) ||
                        (ConsecutiveXPosition == 3 && ConsecutiveYPosition == 6) ||
                        (ConsecutiveXPosition == 4 && ConsecutiveYPosition == 5) ||
                        (ConsecutiveXPosition == 5 && ConsecutiveYPosition == 4) ||
                        (ConsecutiveXPosition == 6 && ConsecutiveYPosition == 3) ||
                        (ConsecutiveXPosition == 7 && ConsecutiveYPosition == 2) ||
                        (ConsecutiveXPosition == 8 && ConsecutiveYPosition == 1) ||
                        (ConsecutiveXPosition == 9 && ConsecutiveYPosition == 0))
                    {
                        int diagonalLength = maxBalls;
                        markedCount = 0;
                        int currentX = 0;
                        int currentY = 9;

                        // Walks (0, 9), (1, 8), ..., (9, 0), one step down in y per step up in x.
                        while (currentX < diagonalLength)
                        {
                            if (marks[currentX, currentY] == 1)
                            {
                                markedCount++;  
                            }                                    
                            currentY--;
                            currentX++;
                        }

                        if (markedCount == diagonalLength)
                        {                            
                            ball.diagonalScore = markedCount;
                            ball.ScoredOnDiagonal = true;
                        }
                    }

                    return ball;
                }

                maxElement--;
            }

            // up down
            maxElement = maxBalls;
            ConsecutiveXPosition = -1;
            ConsecutiveYPosition = -1;

            for (j = 0; j < maxBalls; j++)
            {

                // Same search along rows: row y = j holds 10 - j cells, and after taking the
                // missing cell its column, of 10 - x cells, and the diagonal are re-checked as
                // above.
                markedCount = 0;

                for (i = 0; i < maxElement; i++)
                {
                    if (marks[i, j] == 1)
                    {
                        markedCount++;
                    }
                    else
                    {
                        ConsecutiveXPosition = i;
                        ConsecutiveYPosition = j;
                    }
                }

                // cpu can dirctly score on row
                if (markedCount == maxElement - 1)
                {
                    ball.xPosition = ConsecutiveXPosition;
                    ball.yPosition = ConsecutiveYPosition;
                    ball.rowScore = markedCount + 1;
                    ball.ScoredOnRow = true;                  

                    MarkPosition(ConsecutiveXPosition, ConsecutiveYPosition);

                    int maxRowElements = maxBalls - ConsecutiveXPosition;

                    markedCount = 0;

                    for (int l = 0; l < maxRowElements; l++)
                    {
                        if (marks[ConsecutiveXPosition, l] == 1)
                        {
                            markedCount++;
                        }
                    }

                    if (markedCount == maxRowElements)
                    {
                        ball.columnScore = markedCount;
                        ball.ScoredOnColumn = true;
                    }

                    if ((ConsecutiveXPosition == 0 && ConsecutiveYPosition == 9) ||
                        (ConsecutiveXPosition == 1 && ConsecutiveYPosition == 8) ||
                        (ConsecutiveXPosition == 2 && ConsecutiveYPosition == 7) ||
                        (ConsecutiveXPosition == 3 && ConsecutiveYPosition == 6) ||
                        (ConsecutiveXPosition == 4 && ConsecutiveYPosition == 5) ||
                        (ConsecutiveXPosition == 5 && ConsecutiveYPosition == 4) ||
                        (ConsecutiveXPosition == 6 && ConsecutiveYPosition == 3) ||
                        (ConsecutiveXPosition == 7 && ConsecutiveYPosition == 2) ||
                        (ConsecutiveXPosition == 8 && ConsecutiveYPosition == 1) ||
                        (ConsecutiveXPosition == 9 && ConsecutiveYPosition == 0))
                    {

                        int diagonalLength = maxBalls;
                        markedCount = 0;
                        int currentX = 0;
                        int currentY = 9;

                        while (currentX < diagonalLength)
                        {
                            if (marks[currentX, currentY] == 1)
                            {
                                markedCount++;                                
                            }
                               
                            currentY--;
                            currentX++;
                        }

                        if (markedCount == diagonalLength)
                        {       
                            ball.diagonalScore = markedCount;
                            ball.ScoredOnDiagonal = true;
                        }
                    }

                    return ball;
                }

                maxElement--;
            }

            // check for diagonal
            maxElement = maxBalls;
            markedCount = 0;
            ConsecutiveXPosition = -1;
            ConsecutiveYPosition = -1;

            i = 0;
            j = 9;

            // The diagonal has 10 cells; with 9 marked, the remembered cell is the last one and
            // diagonalScore becomes 10. No row or column check follows, since any line that cell
            // completes was already missing one cell and would have been caught by the loops
            // above.
            while (i < maxElement)
            {
                if (marks[i, j] == 1)
                {
                    markedCount++;
                }
                else
                {
                    ConsecutiveXPosition = i;
                    ConsecutiveYPosition = j;
                }
                i++;
                j--;
            }

            // if cpu can score diagonaly
            if (markedCount == maxElement - 1)
            {
                ball.xPosition = ConsecutiveXPosition;
                ball.yPosition = ConsecutiveYPosition;
                ball.diagonalScore = markedCount + 1;
                ball.ScoredOnDiagonal = true;

                MarkPosition(ConsecutiveXPosition, ConsecutiveYPosition);

                return ball;
            }

            if (ball.ScoredOnColumn || ball.ScoredOnRow || ball.ScoredOnDiagonal)
            {
                return ball;
            }

            // if cpu didin't score any point just mark a random point            
            if (!ball.ScoredOnColumn && !ball.ScoredOnRow && !ball.ScoredOnDiagonal && MovesRemaining > 1)
            {
                // Random.Range with int bounds excludes the upper bound, so the index falls in [0,
                // MovesRemaining); this branch is skipped once one cell or none remains.
                int RandomIndex = Random.Range(0, MovesRemaining);

                ball.xPosition = balls[RandomIndex].x;
                ball.yPosition = balls[RandomIndex].y;
                ball.RandomPosition = true;

                MarkPosition(ball.xPosition, ball.yPosition);

                return ball;
            }
        }

        return ball;
    }

    public bool PlayerTurn()
    {
        return m_PlayerTurn;
    }

    public void TogglePlayer()
    {
        m_PlayerTurn = !m_PlayerTurn;
    }

    /// <summary>
    /// Sets score fields and flags on currentBall for each full line through it: the diagonal when
    /// x + y = 9, column x of 10 - x cells and row y of 10 - y cells. Example: at (3, 4) the column
    /// scores 7 only if (3, 0) to (3, 6) are all marked, and the row scores 6 if (0, 4) to (5, 4)
    /// are. With no score the turn passes through TogglePlayer; a scoring move keeps it.
    /// </summary>
    public BallProperties ScoredOnPosition(BallProperties currentBall)
    {
        int maxElement, i, j, markedCount;
        if ((currentBall.xPosition == 0 && currentBall.yPosition == 9) ||
            (currentBall.xPosition == 1 && currentBall.yPosition == 8) ||
            (currentBall.xPosition == 2 && currentBall.yPosition == 7) ||
            (currentBall.xPosition == 3 && currentBall.yPosition == 6) ||
            (currentBall.xPosition == 4 && currentBall.yPosition == 5) ||
            (currentBall.xPosition == 5 && currentBall.yPosition == 4) ||
            (currentBall.xPosition == 6 && currentBall.yPosition == 3) ||
            (currentBall.xPosition == 7 && currentBall.yPosition == 2) ||
            (currentBall.xPosition == 8 && currentBall.yPosition == 1) ||
            (currentBall.xPosition == 9 && currentBall.yPosition == 0))
        {
            maxElement = maxBalls;
            markedCount = 0;
            i = 0;
            j = 9;

            while (i < maxElement)
            {
                if (marks[i, j] == 1)
                {
                    markedCount++;
                }
                i++;
                j--;
            }

            if (markedCount == maxElement)
            {
                currentBall.diagonalScore = markedCount;
                currentBall.ScoredOnDiagonal = true;                
            }
        }


        // checking for column        
        int MaxRowTillEnd = maxBalls - currentBall.xPosition;

        markedCount = 0;
        i = currentBall.xPosition;

        for (j = 0; j < MaxRowTillEnd; j++)
        {
            if (marks[i, j] == 1)
            {
                markedCount++;
            }
        }

        if (MaxRowTillEnd == markedCount)
        {
            currentBall.columnScore = markedCount;
            currentBall.ScoredOnColumn = true;
        }

        // checking for row scores
        int MaxElement = maxBalls - currentBall.yPosition;

        markedCount = 0;
        i = 0;
        j = currentBall.yPosition;

        for (i = 0; i < MaxElement; i++)
        {
            if (marks[i, j] == 1)
            {
                markedCount++;
            }
        }

        if (MaxElement == markedCount)
        {
            currentBall.rowScore = markedCount;
            currentBall.ScoredOnRow = true;
        }

        if (!currentBall.ScoredOnDiagonal && !currentBall.ScoredOnColumn && !currentBall.ScoredOnRow)
            TogglePlayer();

        return currentBall;
    }

    /// <summary>
    /// Fills an empty cell, lowers MovesRemaining and rebuilds the empty-cell list, keeping all
    /// three in step; an already marked cell returns false and changes nothing. Indices outside 0
    /// to 9 throw.
    /// </summary>
    public bool MarkPosition(int xPosition, int yPosition)
    {
        if (marks[xPosition, yPosition] == 0)
        {
            marks[xPosition, yPosition] = 1;
            MovesRemaining--;
            UpdateRemainingBalls();
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when the cell is empty; reads only.
    /// </summary>
    public bool CheckPosition(int xPosition, int yPosition)
    {
        if (marks[xPosition, yPosition] == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Even counts give the computer the opening move, so game 2 starts with the computer, game 3
    /// with the player. MovesRemaining is reset before FillZeros, which depends on it.
    /// </summary>
    public void RestartGame()
    {
        m_GameCount++;
        
        if(m_GameCount % 2 == 0)
        {
            m_PlayerTurn = false;
        }
        else
        {
            m_PlayerTurn = true;
        }

        MovesRemaining = 55;
        FillZeros();
    }
}
