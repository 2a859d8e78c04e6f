/*
 * Runs the board through answering: each test rolls player one's die, waits out the walk, answers
 * Right, Wrong or a special square's prompt, then checks where piece 1 stands, which prompts
 * remain and whether ALL.Next marks the turn as passed. Seeds 17, 111 and 243 put a bat, a bagua
 * and a cloud under the first roll.
 */
using UnityEngine;
using Xunit;

public class JudgingTests
{
    [Fact]
    public void RightPassesTheTurnAndHidesThePrompt()
    {
        var game = Game.Board(1).Play("hold Num1 10", "wait 6");
        Assert.NotNull(Game.Shown("Right"));
        game.Play("click Right");
        Assert.Null(Game.Shown("Right"));
        Assert.Null(Game.Shown("Wrong"));
        // After Right the larger die moves from Num1 to Num2, marking player two's turn; player
        // two's count leaving 1 shows its roll moved it, while piece 1 stays on 4.
        Assert.Equal(0.55f, Game.Shown("Num2").transform.localScale.x);
        Assert.Equal(0.45f, Game.Shown("Num1").transform.localScale.x);
        game.Play("hold Num2 10", "wait 6");
        Assert.NotEqual(1, Game.Script<NumTurn1>("Num2").allNum2);
        Game.AssertOn(4, Game.Shown("1").transform);
    }

    [Fact]
    public void WrongWhileThePieceWalksStopsTheWalkAndBelowZeroTheSquareIsZero()
    {
        // Wrong comes 0.1 s into the walk, so the count is held at zero rather than going
        // negative; 6 s later the walk has stopped with the piece on square 1.
        var game = Game.Board(1).Play("hold Num1 10", "click Wrong", "wait 0.1");
        Assert.Equal(0, Game.Script<NumTurn>("Num1").allNum1);
        Game.AssertOn(0, Game.Shown("1").transform);
        game.Play("wait 6");
        Assert.False(Game.Script<NumTurn>("Num1").OnWalk);
        Game.AssertOn(1, Game.Shown("1").transform);
    }

    [Theory]
    [InlineData("Switch1", 6)] // a bat on square 4, SwitchNum shows 2
    [InlineData("Switch2", 4)]
    public void BatOffersASwitchCardThatSwitch1TakesAndSwitch2Declines(string choice, int square)
    {
        var game = Game.Board(17).Play("hold Num1 10", "wait 6");
        Assert.Null(Game.Shown("Right"));
        Assert.NotNull(Game.Shown("Switch1"));
        Assert.NotNull(Game.Shown("Switch2"));
        Assert.Equal("Num2", Game.Sprite("SwitchNum"));
        Assert.NotNull(Game.Shown("SwitchNumWord"));
        game.Play("click " + choice, "wait 0.1");
        // Switch1 gives 4 + 2 = 6, while Switch2 keeps the piece on 4.
        Game.AssertOn(square, Game.Shown("1").transform);
        Assert.Null(Game.Shown("SwitchNum"));
        Assert.Null(Game.Shown("SwitchNumWord"));
        Assert.Null(Game.Shown("Switch1"));
        Assert.Null(Game.Shown("Switch2"));
        Assert.True(Game.Script<ALL>("GameManager").Next);
    }

    [Fact]
    public void PastTheLastSquareThePieceBouncesBackByTheOvershoot()
    {
        var game = Game.Board(107).Play("hold Num1 10", "wait 6");
        Assert.Equal("Num5", Game.Sprite("SwitchNum"));
        // The switch move starts from this count: 62 + 5 = 67 overshoots 63 by 4, so the piece
        // lands on 63 - 4 = 59 (row 7, column 4), and the game stays in Main.
        Game.Script<NumTurn>("Num1").allNum1 = 62; // stands in for the turns it takes to get there
        game.Play("click Switch1", "wait 0.1");
        Assert.Equal("Main", Engine.SceneName);
        Game.AssertOn(59, Game.Shown("1").transform);
    }

    [Fact]
    public void BaguaCardsNumberReplacesTheRollOnWrongAndIsRemoved()
    {
        var game = Game.Board(111).Play("hold Num1 10", "wait 6");
        // A roll of 4 reaches the bagua on square 5; Wrong takes away the card's 3 instead of the
        // roll, so 5 - 3 = 2.
        Assert.Equal("Num4", Game.Sprite("Num1"));
        Assert.Equal("Num3", Game.Sprite("YNum"));
        Assert.NotNull(Game.Shown("Y"));
        Assert.NotNull(Game.Shown("Wrong"));
        game.Play("click Wrong", "wait 0.1");
        Game.AssertOn(2, Game.Shown("1").transform);
        Assert.Null(Game.Shown("Wrong"));
        Assert.True(Game.Script<ALL>("GameManager").Next);
        Assert.Null(Game.Shown("Y"));
        Assert.Null(Game.Shown("YNum"));
    }

    [Fact]
    public void CloudShieldsTheNextWrongOnly()
    {
        var game = Game.Board(243).Play("hold Num1 10", "wait 6"); // a cloud on square 4
        var turn = Game.Script<NumTurn>("Num1");
        // The cloud's shield keeps the piece on 4 at the first Wrong and is gone by the next roll,
        // so the second Wrong takes the piece back to 4 from wherever that roll moved it.
        Assert.True(turn.xiang);
        game.Play("click Wrong", "wait 0.1");
        Game.AssertOn(4, Game.Shown("1").transform);
        game.Play("hold Num2 10", "wait 6", "click Right", "hold Num1 10", "wait 6");
        Assert.False(turn.xiang);
        Assert.NotEqual(4, turn.allNum1);
        game.Play("click Wrong", "wait 0.1");
        Game.AssertOn(4, Game.Shown("1").transform);
    }
}
