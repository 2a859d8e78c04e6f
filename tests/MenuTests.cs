/*
 * Checks the start menu and the scene flow: the panel buttons, quitting, the loading bar that
 * moves one step a frame, the drifting clouds, and both ends of the board, where a walk past 63
 * turns back and landing on 63 opens End. Engine.SceneName and Engine.HasQuit report what a button
 * did.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartMenuOpensAndClosesItsPanelsQuitsAndStarts()
    {
        // The rule panel replaces StartBtn until Return is clicked; the About panel closes through
        // FanHui.
        var game = new Game().Play("click RuleBtn");
        Assert.NotNull(Game.Shown("Return"));
        Assert.Null(Game.Shown("StartBtn"));
        game.Play("click Return");
        Assert.NotNull(Game.Shown("StartBtn"));
        Assert.Null(Game.Shown("Return"));
        game.Play("click About");
        Assert.NotNull(Game.Shown("FanHui"));
        game.Play("click FanHui");
        Assert.Null(Game.Shown("FanHui"));
        Assert.False(Engine.HasQuit);
        game.Play("click Exit");
        Assert.True(Engine.HasQuit);
        // A new Game starts again from the menu after Exit; StartBtn leads only to Loading1, and
        // Go from there opens LoadingScene.
        new Game().Play("click StartBtn");
        Assert.Equal("Loading1", Engine.SceneName);
    }

    [Fact]
    public void GoOpensTheLoadingScreenWhoseBarCountsAStepAFrameThenOpensTheSceneNamedInGlobal()
    {
        var game = new Game().Play("click StartBtn", "click Go");
        Assert.Equal("LoadingScene", Engine.SceneName);
        // Each 0.017 s wait is one frame and one step, so the text runs from 2% to 100% with the
        // slider at percent * 0.01, 0.37 at 37%, and the frame after 100% opens Main.
        for (var percent = 2; percent <= 100; percent++)
        {
            game.Play("wait 0.017");
            Assert.Equal(percent + "%", Game.Script<Text>("Text").text);
            Assert.Equal(percent * 0.01f, Game.Script<Slider>("Slider").value, 4);
        }
        game.Play("wait 0.017");
        Assert.Equal("Main", Engine.SceneName);
        // The scene that opens after the bar comes from Global's loadName, which outlasts a Game,
        // so finally puts it back to Main even if the assertion fails.
        Global.GetInstance().loadName = "End";
        try
        {
            new Game().Play("click StartBtn", "click Go", "wait 2");
            Assert.Equal("End", Engine.SceneName);
        }
        finally
        {
            Global.GetInstance().loadName = "Main";
        }
    }

    [Fact]
    public void CloudsDriftLeftAtTheirSpeedAndWrapRound()
    {
        var game = new Game().Play("wait 1");
        // One second moves each cloud 0.2 to the left; a cloud pushed past the left edge comes
        // back at the mirrored x, so -1067.9 becomes 1067.9.
        Assert.Equal(-0.2f, Game.Shown("Cloud1").transform.localPosition.x, 3);
        Assert.Equal(599.8f, Game.Shown("Cloud2").transform.localPosition.x, 2);
        Game.Shown("Cloud1").transform.localPosition = new Vector3(-1067.9f, 300);
        Game.Shown("Cloud2").transform.localPosition = new Vector3(-1075.9f, 200);
        game.Play("wait 1");
        Assert.Equal(1067.9f, Game.Shown("Cloud1").transform.localPosition.x, 2);
        Assert.Equal(1075.9f, Game.Shown("Cloud2").transform.localPosition.x, 2);
    }

    [Fact]
    public void AWalkPastTheLastSquareTurnsBackAtIt()
    {
        var game = Game.Board(1);
        var one = Game.Script<NumTurn>("Num1");
        var two = Game.Script<NumTurn1>("Num2");
        // 62 + 3 = 65 overshoots 63 by 2, so each piece ends on 61 (row 7, column 2); after 1 s
        // piece 1 has reached 63 and taken one step back to 62.
        one.allNum1 = two.allNum2 = 62; // stands in for the turns it takes to get there
        game.Play("hold Num1 10", "wait 1"); // each rolls a three: steps to 63 and one back
        Game.AssertOn(62, Game.Shown("1").transform);
        game.Play("wait 4", "click Right", "hold Num2 10", "wait 6");
        Assert.Equal("Main", Engine.SceneName);
        Assert.Equal(61, one.allNum1);
        Game.AssertOn(61, Game.Shown("1").transform);
        Assert.Equal(61, two.allNum2);
        Game.AssertOn(61, Game.Shown("2").transform);
    }

    [Fact]
    public void LandingOnTheLastSquareOpensTheEndScreenWhoseButtonsRestartAndExit()
    {
        Game Ending()
        {
            // Ending builds a fresh board for each use, so Restart and Exit each start from End;
            // 60 + 3 lands exactly on 63.
            var game = Game.Board(1);
            Game.Script<NumTurn>("Num1").allNum1 = 60; // a three takes it to 63
            return game.Play("hold Num1 10", "wait 6");
        }
        var game = Ending();
        Assert.Equal("End", Engine.SceneName);
        game.Play("click Restart", "wait 0.1");
        Assert.Equal("Main", Engine.SceneName);
        Ending().Play("click Exit");
        Assert.True(Engine.HasQuit);
    }
}
