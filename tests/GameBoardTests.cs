/*
 * Checks the board logic without a scene. A board is the triangle of cells with x + y below 10, 55
 * in all. The helpers mark cells and read what ScoredOnPosition reports for the last one. The
 * tests cover player scoring and turn passing, the order of the CPU's move choice, refusal of a
 * second mark, and how RestartGame alternates the opener.
 */
using Xunit;

public class GameBoardTests
{
    private static GameBoard Board(params (int x, int y)[] marked)
    {
        GameBoard game = new GameBoard();
        foreach (var (x, y) in marked)
            game.MarkPosition(x, y);
        return game;
    }

    /// <summary>
    /// Marks every cell of the triangle except those listed, so a test can start with only a few
    /// free balls; the inner loop stops once x + y reaches 10.
    /// </summary>
    private static GameBoard AllBut(params (int x, int y)[] free)
    {
        GameBoard game = new GameBoard();
        for (int x = 0; x < 10; x++)
            for (int y = 0; x + y < 10; y++)
                if (System.Array.IndexOf(free, (x, y)) < 0)
                    game.MarkPosition(x, y);
        return game;
    }

    /// <summary>
    /// ScoredOnPosition is asked after the mark, so it sees each line with this ball already in it.
    /// </summary>
    private static BallProperties Mark(GameBoard game, int x, int y)
    {
        game.MarkPosition(x, y);
        return game.ScoredOnPosition(new BallProperties { xPosition = x, yPosition = y });
    }

    [Fact]
    public void AMarkScoresEachLineItCompletesAndOtherwisePassesTheTurn()
    {
        // Row 9 holds the single cell (0, 9); column 9 the single cell (9, 0).
        GameBoard game = Board();
        BallProperties row = Mark(game, 0, 9);
        Assert.True(row.ScoredOnRow && !row.ScoredOnColumn && !row.ScoredOnDiagonal);
        Assert.Equal(1, row.rowScore);
        // A completed line keeps the turn with the player, while the empty (0, 0) mark further
        // down passes it.
        Assert.True(game.PlayerTurn());

        BallProperties column = Mark(Board(), 9, 0);
        Assert.True(column.ScoredOnColumn && !column.ScoredOnRow && !column.ScoredOnDiagonal);
        Assert.Equal(1, column.columnScore);

        // The anti-diagonal but (5, 4), whose row and column stay open.
        game = Board((0, 9), (1, 8), (2, 7), (3, 6), (4, 5), (6, 3), (7, 2), (8, 1), (9, 0));
        BallProperties diagonal = Mark(game, 5, 4);
        Assert.True(diagonal.ScoredOnDiagonal && !diagonal.ScoredOnRow && !diagonal.ScoredOnColumn);
        // The ten cells with x + y = 9 make up the diagonal, so its score is 10.
        Assert.Equal(10, diagonal.diagonalScore);

        // Row 0 but its last cell, which also completes column 9.
        game = Board((0, 0), (1, 0), (2, 0), (3, 0), (4, 0), (5, 0), (6, 0), (7, 0), (8, 0));
        BallProperties both = Mark(game, 9, 0);
        // (9, 0) also lies on the diagonal, which stays open here, so only row 0 (10 cells) and
        // column 9 (1 cell) score.
        Assert.True(both.ScoredOnRow && both.ScoredOnColumn && !both.ScoredOnDiagonal);
        Assert.Equal((10, 1), (both.rowScore, both.columnScore));

        game = Board();
        BallProperties none = Mark(game, 0, 0);
        Assert.False(none.ScoredOnRow || none.ScoredOnColumn || none.ScoredOnDiagonal);
        Assert.False(game.PlayerTurn());
    }

    [Fact]
    public void TheCPUCompletesAFixedXLineThenAFixedYLineThenTheDiagonalElseTakesARandomBall()
    {
        GameBoard game = Board();
        // CPUTurn is not yet set, so the call marks no ball and all 55 moves remain.
        Assert.False(game.LetCPUPlay().ScoredOnColumn);
        Assert.Equal(55, game.MovesRemaining);

        // On a new board both (9, 0) and (0, 9) complete a line; the fixed-x pass comes first.
        game.CPUTurn = true;
        BallProperties first = game.LetCPUPlay();
        Assert.Equal((9, 0, true, 1), (first.xPosition, first.yPosition, first.ScoredOnColumn, first.columnScore));
        BallProperties second = game.LetCPUPlay();
        Assert.Equal((0, 9, true, 1), (second.xPosition, second.yPosition, second.ScoredOnRow, second.rowScore));

        // After (9, 0) and (0, 9) no line has a single free cell left, so the move is random;
        // three marks bring the count from 55 to 52.
        BallProperties random = game.LetCPUPlay();
        Assert.True(random.RandomPosition);
        Assert.False(game.CheckPosition(random.xPosition, random.yPosition));
        Assert.Equal(52, game.MovesRemaining);

        // The last ball: the fixed-x move also scores its row and the diagonal.
        game = AllBut((9, 0));
        game.CPUTurn = true;
        BallProperties all = game.LetCPUPlay();
        // Marking (9, 0) finishes column 9, row 0 and the diagonal at once.
        Assert.Equal((1, 10, 10), (all.columnScore, all.rowScore, all.diagonalScore));

        // Every row and column has two free cells or none, and the diagonal one.
        game = AllBut((0, 0), (4, 0), (0, 5), (4, 5));
        game.CPUTurn = true;
        // (4, 5) leaves (0, 5) free in row 5 and (4, 0) free in column 4, so only the diagonal,
        // whose last free cell it is, completes.
        BallProperties diagonal = game.LetCPUPlay();
        Assert.Equal((4, 5, true, 10), (diagonal.xPosition, diagonal.yPosition, diagonal.ScoredOnDiagonal, diagonal.diagonalScore));
        Assert.False(diagonal.ScoredOnRow || diagonal.ScoredOnColumn);
    }

    [Fact]
    public void AMarkedBallCannotBeMarkedTwice()
    {
        GameBoard game = Board((3, 3));
        Assert.False(game.CheckPosition(3, 3));
        // The refused mark leaves the count at 54, one below the 55 of a new board.
        Assert.False(game.MarkPosition(3, 3));
        Assert.Equal(54, game.MovesRemaining);
    }

    [Fact]
    public void RestartGameAlternatesWhoOpensAndFreesAllBalls()
    {
        GameBoard game = Board((0, 0), (9, 0));
        // Each restart hands the opening move to the other side: the first to the CPU, the second
        // back to the player, with every ball free again.
        game.RestartGame();
        Assert.False(game.PlayerTurn());
        Assert.Equal(55, game.MovesRemaining);
        Assert.True(game.CheckPosition(0, 0) && game.CheckPosition(9, 0));
        game.RestartGame();
        Assert.True(game.PlayerTurn());
    }
}
