using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TurnTests
{
    [Fact]
    public void TimerAtZeroDeclinesTheSwitchAndHidesItsLabel()
    {
        var game = Game.Board(17).Play("hold Num1 10", "wait 31"); // a bat on square 4
        Assert.Null(Game.Shown("Switch2"));
        Assert.Null(Game.Shown("SwitchNum"));
        Game.AssertOn(4, Game.Shown("1").transform);
        Assert.True(Game.Script<ALL>("GameManager").Next);
        Assert.False(Game.Script<Text>("Timer").enabled);
    }

    [Fact]
    public void HelpOnASpecialSquareStaysShutAndTakesNoPenalty()
    {
        var game = Game.Board(111).Play("hold Num1 10", "wait 6", "click QiuZhu", "wait 0.1"); // a bagua on square 5
        Assert.Null(Game.Shown("QiuZhuPlane"));
        Assert.NotNull(Game.Shown("Wrong"));
        Assert.False(Game.Script<ALL>("GameManager").Next);
        Game.AssertOn(5, Game.Shown("1").transform);
    }
}
