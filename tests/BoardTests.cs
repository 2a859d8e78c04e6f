/*
 * These tests build the Main scene through the Game helper for a seed. One checks the 64 tiles
 * laid under Board and the square lists kept in ALL. The other holds the enlarged die and checks
 * the timer, the rolled face and where both pieces stand afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoardTests
{
    [Theory]
    [InlineData(1)]
    [InlineData(79)] // the first draw falls on one of the last two prefabs
    public void BoardLaysSixtyFourTilesInSerpentineOrderAndListsTheSpecialSquares(int seed)
    {
        Game.Board(seed);
        var board = Game.Shown("Board").transform;
        var tiles = Engine.Objects.Where(o => o.transform.parent == board).ToList();
        Assert.Equal(64, tiles.Count);
        var all = Game.Script<ALL>("GameManager");
        int[] bats = { 190, 191, 192 }, clouds = { 210, 211, 212, 289, 293, 294 }, baguas = { 225, 226, 227, 280, 281, 282 };
        for (var square = 0; square < 64; square++)
        {
            // Tiles are compared in creation order, which must match square order. Each tile is
            // named X plus the prefab index recorded for its square in children.
            Assert.Equal("X" + all.children[square], tiles[square].name);
            Game.AssertOn(square, tiles[square].transform);
            var white = baguas.Contains(all.children[square]);
            // A tile drawn from one of the baguas prefabs is white; every other tile is black.
            Assert.Equal(white ? Color.white : Color.black, tiles[square].GetComponent<SpriteRenderer>().color);
        }
        // Gives, in ascending order, the squares whose prefab is in the set. These are compared
        // with the first count entries of each list.
        int[] On(int[] prefabs) => Enumerable.Range(0, 64).Where(s => prefabs.Contains(all.children[s])).ToArray();
        Assert.Equal(On(bats), all.BianNum.Take(all.BianNumnum));
        Assert.Equal(On(clouds), all.XiangNum.Take(all.XiangNumnum));
        Assert.Equal(On(baguas), all.GuaNum.Take(all.GuaNumnum));
    }

    [Fact]
    public void HoldingTheEnlargedDieRerollsItAndStartsTheTimerAndLettingGoWalksThePiece()
    {
        var game = Game.Board(1);
        Assert.Equal(0.55f, Game.Shown("Num1").transform.localScale.x);
        Assert.Equal(0.45f, Game.Shown("Num2").transform.localScale.x);
        // Ten frames held plus one release frame.
        game.Play("hold Num1 10");
        Assert.Equal("30", Game.Script<Text>("Timer").text);
        Assert.True(Game.Script<Text>("Timer").enabled);
        Assert.Equal("Num3", Game.Sprite("Num1")); // the roll that seed 1 gives
        // Six seconds is 360 frames.
        game.Play("wait 6");
        Game.AssertOn(4, Game.Shown("1").transform);
        Game.AssertOn(1, Game.Shown("2").transform);
    }
}
