using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartMenuOpensAndClosesItsPanelsQuitsAndStarts()
    {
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
        new Game().Play("click StartBtn");
        Assert.Equal("Loading1", Engine.SceneName);
    }
}
