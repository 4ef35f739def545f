/*
 * Each xUnit test builds a new game through Game.Load, drives it with input axes, Frame and Touch,
 * and checks movement, the camera gap, pickup layout, scoring, the end of a round, reloading and
 * quitting. The field initializer runs Load before the constructor body. The constructor body then
 * clears the static axes and sets Application.isPlaying back, since these statics carry over from
 * earlier tests.
 */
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
    public void EachBallRollsByItsOwnAxes()
    {
        Input.axes["Horizontal"] = Input.axes["P2Vertical"] = 1;
        Game.Frame();
        Vector3 at1 = game.player1.transform.position, at2 = game.player2.transform.position;
        // After one frame player 1 has moved only along x and player 2 only along z, each by its
        // own axes.
        Assert.True(at1.x > -3 && at1.z == 0 && at2.x == 3 && at2.z > 0);
    }

    [Fact]
    public void CameraKeepsItsStartingGap()
    {
        Input.axes["Vertical"] = 1;
        Game.Frame();
        Assert.Equal(game.player1.transform.position + new Vector3(0, 10, -10), game.camera1.transform.position);
    }

    [Fact]
    public void PickupsAreLaidOutInRedGreenOrBlueAndSpin()
    {
        foreach (var pickup in game.pickups)
        {
            var at = pickup.transform.localPosition;
            Assert.Contains(pickup.GetComponent<MeshRenderer>().material.color, new[] { Color.red, Color.green, Color.blue });
            // Whole-number x and z, as the casts show, at height 0.5 and within -9 to 8.
            Assert.Equal(new Vector3((int)at.x, 0.5f, (int)at.z), at);
            Assert.InRange(at.x, -9, 8);
            Assert.InRange(at.z, -9, 8);
        }
        Game.Frame();
        // One frame turns by (15, 30, 45) degrees per second times 0.02, about (0.3, 0.6, 0.9).
        Assert.Equal(new Vector3(15, 30, 45) * Time.deltaTime, game.pickups[0].transform.eulerAngles);
    }

    [Fact]
    public void CollectHidesThePickupAndScoresItsShapePlusTheColourTheBallHeldBefore()
    {
        var pickups = game.pickups;
        // An untagged pickup is not collected: it stays shown and the score stays 0.
        pickups[5].tag = "Untagged";
        Game.Touch(game.player1, pickups[5]);
        Assert.True(pickups[5].activeSelf);
        Assert.Equal("Point: 0", game.check.point1Text.text);

        pickups[4].GetComponent<MeshFilter>().mesh.name = "Plane";
        Color[] colours = { Color.red, Color.green, Color.blue, Color.red, Color.red };
        // Running score after each collect; pickup 4 is renamed Plane so a shape outside the
        // layout's four is scored.
        int[] totals = { 4, 7, 12, 19, 20 };
        for (int i = 0; i < 5; i++)
        {
            pickups[i].GetComponent<MeshRenderer>().material.color = colours[i];
            Game.Touch(game.player1, pickups[i]);
            Assert.False(pickups[i].activeSelf);
            Assert.Equal("Point: " + totals[i], game.check.point1Text.text);
        }
        // The ball then holds the very mesh object and the scale of the last pickup taken.
        Assert.Same(pickups[4].GetComponent<MeshFilter>().mesh, game.player1.GetComponent<MeshFilter>().mesh);
        Assert.Equal(pickups[4].transform.localScale, game.player1.transform.localScale);
        Assert.Equal("Point: 0", game.check.point2Text.text);
    }

    [Fact]
    public void TheLastPickupNamesTheWinnerAndATieNamesPlayer2()
    {
        for (int i = 0; i < 6; i++)
        {
            game.pickups[i].GetComponent<MeshFilter>().mesh.name = "Cube";
            game.pickups[i].GetComponent<MeshRenderer>().material.color = Color.red;
            Game.Touch(i % 2 == 0 ? game.player1 : game.player2, game.pickups[i]);
            Assert.Equal(i == 5, game.check.check.gameObject.activeSelf);
        }
        Assert.True(game.quit.gameObject.activeSelf && game.playAgain.gameObject.activeSelf);
        // Three red cubes each tie the score, and a tie names player 2; the text keeps two leading
        // spaces.
        Assert.Equal("  Player 2 WIN !", game.check.check.text);

        var next = Game.Load();
        // In a second game player 1 takes all six and wins.
        foreach (var pickup in next.pickups) Game.Touch(next.player1, pickup);
        Assert.Equal("  Player 1 WIN !", next.check.check.text);
    }

    [Fact]
    public void PlayAgainAndResetGiveAFreshGameAndQuitStopsTheFrames()
    {
        Game.Touch(game.player1, game.pickups[0]);
        game.playAgain.PlayAgain();
        Assert.Equal("Point: 0", Game.current.check.point1Text.text);
        Game.Touch(Game.current.player2, Game.current.pickups[0]);
        Game.current.player1.resetGame();
        Assert.Equal("Point: 0", Game.current.check.point2Text.text);
        Game.current.quit.QuitGame();
        Assert.False(Game.Frame());
    }
}
