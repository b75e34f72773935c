/*
 * Plays whole rounds by swipes and checks the rewards popup, the coins paid and what collecting
 * does. Coins equal the round's spin count at multiplier x1. Collecting by the button or by Back
 * shows an interstitial ad and resets the round. The popup must wait until the swipes are spent
 * and the spinner has stopped.
 */
using Xunit;

public class RoundTests : GameTest
{
    [Fact]
    public void ARoundEndsWithItsCoinsPaidAndShown()
    {
        Progress.AddCoins(50);
        // A best of 1000 cannot be beaten in one round, so the popup keeps showing "BEST: 1000".
        Progress.BestSpinsCount = 1000;

        PlayRound();

        var spins = Spinner.SpinsCount;
        Assert.True(spins > 0);
        // At x1 each spin pays one coin, e.g. 37 spins on top of 50 gives 87.
        Assert.Equal(50 + spins, Progress.CoinsCount);
        Assert.Equal(50 + spins, Progress.TotalEarnedCoins);
        Assert.Equal(spins.ToString(), Text("RewardsController._spinsCountLabel"));
        Assert.Equal("BEST: 1000", Text("RewardsController._bestSpinsCountLabel"));
        Assert.Equal("x1", Text("RewardsController._multiplayerLabel"));
        Assert.Equal(spins.ToString(), Text("RewardsController._buttonCoinsCountLabel"));
        Assert.True(Active("RewardsController._popup"));

        // Lowering the best to 1 makes the next round beat it, so both the label and the saved
        // best take the new count.
        Progress.BestSpinsCount = 1;
        Scene.Click("RewardsController._collectButton");
        Scene.Wait(1);
        PlayRound();
        Assert.Equal("BEST: " + Spinner.SpinsCount, Text("RewardsController._bestSpinsCountLabel"));
        Assert.Equal(Spinner.SpinsCount, Progress.BestSpinsCount);
    }

    [Fact]
    public void CollectingShowsAnAdAndStartsANewRound()
    {
        PlayRound();
        var coins = Progress.CoinsCount;

        Assert.True(Scene.Click("RewardsController._collectButton"));
        Assert.Contains("interstitial ad shown", Log.ToString());
        Scene.Wait(1);
        Assert.False(Rewards.IsPopupShown);
        Assert.False(Active("RewardsController._popup"));
        Assert.Equal(coins.ToString(), Text("CoinsVisualizer._text"));
        Assert.Equal("0", Text("SpinsController._countLabel"));
        Assert.Equal("SWIPES LEFT: 5", Text("MovesController._movesCountLabel"));
        Assert.True(Active("GameController._tutorialGameObject"));
        Scene.Swipe(900, 1500, 300, 1500);
        Assert.Equal("SWIPES LEFT: 4", Text("MovesController._movesCountLabel"));

        PlayRound();
        // Back on the rewards popup is expected to act as collect: a second ad, the popup closed
        // and five swipes again.
        Scene.Back();
        // Splitting on the phrase gives one more part than it has matches, so two ads give three
        // parts.
        Assert.Equal(2, Log.ToString().Split("interstitial ad shown").Length - 1);
        Scene.Wait(1);
        Assert.False(Active("RewardsController._popup"));
        Assert.Equal("SWIPES LEFT: 5", Text("MovesController._movesCountLabel"));
    }

    [Fact]
    public void TheRoundEndsOnlyWhenTheSwipesAreSpentAndTheSpinnerHasStopped()
    {
        // One swipe spins the spinner down to 0, but with four swipes left the popup must not
        // appear.
        Scene.Swipe(900, 1500, 300, 1500);
        WaitUntil(() => Text("SpeedVisualizer._text") == "0");
        Scene.Wait(0.5f);
        Assert.False(Rewards.IsPopupShown);

        for (var i = 0; i < 4; i++)
            Scene.Swipe(900, 1500, 300, 1500);
        Scene.Wait(1);
        Assert.NotEqual("0", Text("SpeedVisualizer._text"));
        Assert.False(Rewards.IsPopupShown);
        WaitUntil(() => Rewards.IsPopupShown);
        var angle = Object("SpinnerController._spinner").transform.localEulerAngles;
        // The angle is unchanged one frame after the popup appears, so the spinner had stopped
        // when it opened.
        Scene.Frame();
        Assert.Equal(angle, Object("SpinnerController._spinner").transform.localEulerAngles);
    }
}
