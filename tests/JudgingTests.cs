using UnityEngine;
using Xunit;

public class JudgingTests
{
    [Fact]
    public void WrongWhileThePieceWalksStopsTheWalkAndBelowZeroTheSquareIsZero()
    {
        var game = Game.Board(1).Play("hold Num1 10", "click Wrong", "wait 0.1");
        Assert.Equal(0, Game.Script<NumTurn>("Num1").allNum1);
        Game.AssertOn(0, Game.Shown("1").transform);
        game.Play("wait 6");
        Assert.False(Game.Script<NumTurn>("Num1").OnWalk);
        Game.AssertOn(1, Game.Shown("1").transform);
    }
}
