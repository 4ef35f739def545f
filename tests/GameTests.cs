using UnityEngine;
using Xunit;

public class GameTests
{
    readonly Game game = Game.Load();

    public GameTests()
    {
        Input.axes.Clear();
        Application.isPlaying = true;
    }

    [Fact]
    public void CollectHidesThePickupAndScoresItsShapePlusTheColourTheBallHeldBefore()
    {
        Game.Touch(game.player1, game.pickups[3]);
        Assert.False(game.pickups[3].activeSelf);
        Assert.Equal("Point: 7", game.check.point1Text.text);
    }
}
