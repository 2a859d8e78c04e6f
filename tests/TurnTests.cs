/*
 * Covers what happens around an answer: the countdown, which at zero answers Wrong or declines a
 * switch; pausing, which freezes time and the countdown; the pause panel's buttons; and help,
 * which shows the card's hint at the cost of a Wrong. With seed 1, a three takes piece 1 to square
 * 4, and a Wrong puts it back on 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TurnTests
{
    [Fact]
    public void TimerCountsDownAndAtZeroActsAsWrong()
    {
        var game = Game.Board(1).Play("hold Num1 10", "wait 6");
        // After the 6 s wait the timer reads 24, and another 25 s takes it past zero. At zero it
        // acts as Wrong: the piece goes back to 1, Wrong and the timer are hidden, and the turn
        // passes.
        Assert.Equal("24", Game.Script<Text>("Timer").text);
        game.Play("wait 25");
        Game.AssertOn(1, Game.Shown("1").transform);
        Assert.Null(Game.Shown("Wrong"));
        Assert.False(Game.Script<Text>("Timer").enabled);
        Assert.True(Game.Script<ALL>("GameManager").Next);
    }

    [Fact]
    public void TimerAtZeroDeclinesTheSwitchAndHidesItsLabel()
    {
        // 31 s covers both the walk and the whole countdown; at zero the switch is declined, so
        // the piece stays on 4.
        var game = Game.Board(17).Play("hold Num1 10", "wait 31"); // a bat on square 4
        Assert.Null(Game.Shown("Switch2"));
        Assert.Null(Game.Shown("SwitchNum"));
        Game.AssertOn(4, Game.Shown("1").transform);
        Assert.True(Game.Script<ALL>("GameManager").Next);
        Assert.False(Game.Script<Text>("Timer").enabled);
    }

    [Fact]
    public void PauseStopsTimeAndTheTimerUntilResumed()
    {
        var game = Game.Board(1).Play("hold Num1 10", "wait 1", "click ChangeA");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Game.Shown("UIPlane"));
        Assert.Equal("ChangeAAA", Game.Script<Image>("ChangeA").sprite.name);
        // The timer is read while paused. 40 s at time scale 0 changes neither the timer nor the
        // piece, held on 3 mid-walk. Two seconds after resuming, the piece is on 4 and the timer
        // is below the held value.
        var left = Game.Script<Timer>("Timer").timer;
        game.Play("wait 40");
        Assert.Equal(left, Game.Script<Timer>("Timer").timer);
        Game.AssertOn(3, Game.Shown("1").transform);
        game.Play("click ChangeA", "wait 2");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Game.Shown("UIPlane"));
        Assert.Equal("ChangeAAAAA", Game.Script<Image>("ChangeA").sprite.name);
        Assert.True(Game.Script<Timer>("Timer").timer < left);
        Game.AssertOn(4, Game.Shown("1").transform);
    }

    [Fact]
    public void PausePanelRestartsReturnsToTheMenuAndQuits()
    {
        var game = Game.Board(1).Play("hold Num1 10", "wait 6", "click ChangeA", "click ReStart", "wait 0.1");
        Assert.Equal("Main", Engine.SceneName);
        Game.AssertOn(1, Game.Shown("1").transform);
        // The cloud reaching -0.2 after a second in StartUI shows that time runs again after
        // leaving through the pause panel.
        game.Play("click ChangeA", "click Return", "wait 1");
        Assert.Equal("StartUI", Engine.SceneName);
        Assert.Equal(-0.2f, Game.Shown("Cloud1").transform.localPosition.x, 3);
        Game.Board(1).Play("click ChangeA", "click Quit");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void HelpShowsTheCardsHintCountsAsWrongAndAnyClickClosesIt()
    {
        var game = Game.Board(1).Play("hold Num1 10", "wait 6");
        // The card index is read before help is asked for, since the hint lines name it; asking
        // counts as Wrong, and 0.1 s later the piece is back on 1.
        var card = Game.Script<ALL>("GameManager").children[4];
        game.Play("click QiuZhu");
        Assert.Equal($"Card {card}: first hint line", Game.Script<Text>("Txt").text);
        Assert.Equal($"Card {card}: second hint line", Game.Script<Text>("Txt2").text);
        Assert.Null(Game.Shown("Wrong"));
        Assert.True(Game.Script<ALL>("GameManager").Next);
        game.Play("wait 0.1");
        Game.AssertOn(1, Game.Shown("1").transform);
        game.Play("click Txt");
        Assert.Null(Game.Shown("QiuZhuPlane"));
    }

    [Fact]
    public void HelpOnASpecialSquareStaysShutAndTakesNoPenalty()
    {
        // On the bagua square, help opens nothing and costs nothing: Wrong is still offered, the
        // turn has not passed and the piece stays on 5.
        var game = Game.Board(111).Play("hold Num1 10", "wait 6", "click QiuZhu", "wait 0.1"); // a bagua on square 5
        Assert.Null(Game.Shown("QiuZhuPlane"));
        Assert.NotNull(Game.Shown("Wrong"));
        Assert.False(Game.Script<ALL>("GameManager").Next);
        Game.AssertOn(5, Game.Shown("1").transform);
    }
}
