/*
 * Swipes across the screen and checks the spinner's turn, speed label, swipe count, sounds and
 * multiplier. The speed a swipe gives is compared through SpeedLabel, e.g. a standard 600 px drag
 * gives 30. That value minus one frame of friction, 30 − 0.9·9.81/45 ≈ 29.80, times 3.6 is 107.29,
 * which shows as "107". Other tests check braking and reversing, the sign of the turn in each
 * screen quarter, the 50 px minimum and the frame rate's effect on the turn.
 */
using Assets.Scripts;
using UnityEngine;
using Xunit;

public class SwipeTests : GameTest
{
    /// <summary>
    /// The sign of the z angle gives the direction of the turn.
    /// </summary>
    private float Angle => Object("SpinnerController._spinner").transform.localEulerAngles.z;

    [Fact]
    public void SwipesSpinTheSpinnerUntilTheyAreSpent()
    {
        Scene.Wait(0.5f);
        // The menu sits at y 300 before any swipe; a second after the first swipe it is at 0.
        Assert.Equal(300, Scene.Get<MenuVisualizer>().transform.localPosition.y);

        Scene.Swipe(900, 1500, 300, 1500);

        Assert.Equal("SWIPES LEFT: 4", Text("MovesController._movesCountLabel"));
        Assert.True(Active("MovesController._movesCountLabel"));
        Assert.Equal(SpeedLabel(30), Text("SpeedVisualizer._text"));
        Scene.Wait(1);
        Assert.Equal(0, Scene.Get<MenuVisualizer>().transform.localPosition.y);
        Assert.Equal(Spinner.SpinsCount.ToString(), Text("SpinsController._countLabel"));
        Assert.True(Spinner.SpinsCount > 0);
        // One "Spinner" sound is expected per 120 degrees turned, e.g. an angle of 250 gives 2.
        Assert.Equal((int) Angle / 120, AudioSource.Played.FindAll(s => s == "Spinner").Count);
        Assert.True(int.Parse(Text("SpeedVisualizer._text")) < 107);

        for (var i = 0; i < 4; i++)
            Scene.Swipe(900, 1500, 300, 1500);
        Assert.Equal("DONE!", Text("MovesController._movesCountLabel"));
    }

    [Fact]
    public void SpeedFollowsTimeAndDistanceWithinTheirBounds()
    {
        // TryNumber is raised before the restart; six swipes follow, more than the five a round
        // has by default.
        Settings.TryNumber = 10;
        Restart();
        // A 60 px drag given the value 1 is expected to yield MinSpeed, while 1000 px given 0.05
        // gives 30.
        Scene.Swipe(900, 1500, 840, 1500, 1);
        Assert.Equal(SpeedLabel(Settings.MinSpeed), Text("SpeedVisualizer._text"));
        WaitUntil(() => Text("SpeedVisualizer._text") == "0");

        Scene.Swipe(1000, 1500, 0, 1500, 0.05f);
        Assert.Equal(SpeedLabel(30), Text("SpeedVisualizer._text"));
        WaitUntil(() => Text("SpeedVisualizer._text") == "0");

        Scene.Swipe(300, 1500, 300, 1020);
        Assert.Equal(SpeedLabel(15), Text("SpeedVisualizer._text"));
        WaitUntil(() => Text("SpeedVisualizer._text") == "0");

        Scene.Swipe(900, 1500, 360, 1500, 0.2f);
        Assert.Equal(SpeedLabel(15), Text("SpeedVisualizer._text"));
        WaitUntil(() => Text("SpeedVisualizer._text") == "0");

        // Two standard swipes in a row, each worth 30 alone, are expected to reach
        // Settings.MaxSpeed.
        Scene.Swipe(900, 1500, 300, 1500);
        Scene.Swipe(900, 1500, 300, 1500);
        Assert.Equal(SpeedLabel(Settings.MaxSpeed), Text("SpeedVisualizer._text"));
    }

    [Fact]
    public void AnOppositeSwipeBrakesAndPastZeroReverses()
    {
        Scene.Swipe(900, 1500, 300, 1500);
        // A 270 px opposite drag only brakes: the label falls to between 1 and "53" (the label for
        // 15), and the angle still grows.
        Scene.Swipe(300, 1500, 570, 1500);
        Assert.InRange(int.Parse(Text("SpeedVisualizer._text")), 1, int.Parse(SpeedLabel(15)));
        var angle = Angle;
        Scene.Frame();
        Assert.True(Angle > angle);

        // A 600 px opposite drag passes zero: the angle now shrinks, at a speed no higher than
        // "71", the label for 20.
        Scene.Swipe(300, 1500, 900, 1500);
        Assert.InRange(int.Parse(Text("SpeedVisualizer._text")), 1, int.Parse(SpeedLabel(20)));
        angle = Angle;
        Scene.Frame();
        Assert.True(Angle < angle);
    }

    [Fact]
    public void ASwipeTurnsTheSpinnerAsFarAtAnyFrameRate()
    {
        Scene.Swipe(900, 1500, 300, 1500);
        WaitUntil(() => Text("SpeedVisualizer._text") == "0");
        var angle = Angle;

        Restart();
        // Set after the restart; the start test expects the started game to leave it at 45.
        Application.targetFrameRate = 90;
        Scene.Swipe(900, 1500, 300, 1500);
        WaitUntil(() => Text("SpeedVisualizer._text") == "0");
        Assert.InRange(Angle, angle * 0.95f, angle * 1.05f);
    }

    /// <summary>
    /// On the 1080 by 1920 screen, the expected sign depends on the quarter the drag starts in and
    /// its direction, e.g. a rightward drag at (300, 500) turns the spinner positive.
    /// </summary>
    [Theory]
    [InlineData(300, 500, 900, 500, 1)]
    [InlineData(300, 500, 100, 500, -1)]
    [InlineData(900, 500, 900, 900, 1)]
    [InlineData(900, 500, 300, 500, -1)]
    [InlineData(300, 1500, 300, 1000, 1)]
    [InlineData(300, 1500, 900, 1500, -1)]
    [InlineData(900, 1500, 300, 1500, 1)]
    [InlineData(900, 1500, 900, 1100, -1)]
    public void EachScreenQuarterTurnsTheSpinnerTheWayTheFingerPushes(float x1, float y1, float x2, float y2, int sign)
    {
        Scene.Swipe(x1, y1, x2, y2);
        Assert.Equal(sign, System.Math.Sign(Angle));
    }

    [Fact]
    public void ADragShorterThanFiftyPixelsIsNoSwipe()
    {
        // A 49 px drag spends no swipe and leaves the angle at 0; 50 px is enough to count.
        Scene.Swipe(900, 1500, 851, 1500);
        Assert.Equal("SWIPES LEFT: 5", Text("MovesController._movesCountLabel"));
        Assert.Equal(0, Angle);

        Scene.Swipe(900, 1500, 850, 1500);
        Assert.Equal("SWIPES LEFT: 4", Text("MovesController._movesCountLabel"));
    }

    [Fact]
    public void TwoHundredSpinsInARoundDoubleTheMultiplier()
    {
        // Low friction lets five swipes reach 200 spins; the multiplier is 1 at 199 and 2 at 200,
        // so the coins are spins × 2.
        Settings.FrictionFactor = 0.1f;
        for (var i = 0; i < 5; i++)
            Scene.Swipe(900, 1500, 300, 1500);
        WaitUntil(() => Spinner.SpinsCount >= 199);
        Assert.Equal(1, Spinner.Multiplayer);
        WaitUntil(() => Spinner.SpinsCount >= 200);
        Assert.Equal(2, Spinner.Multiplayer);

        WaitUntil(() => Rewards.IsPopupShown);
        Assert.Equal("x2", Text("RewardsController._multiplayerLabel"));
        Assert.Equal(Spinner.SpinsCount * 2, Progress.CoinsCount);
    }
}
