/*
 * Saves coins, spinner ownership and levels, restarts from the save folder and expects each value
 * back. Adding 500 coins and spending 200 leaves CoinsCount at 300, while TotalEarnedCoins stays
 * at 500.
 */
using Assets.Scripts;
using Xunit;

public class ProgressTests : GameTest
{
    [Fact]
    public void ProgressSurvivesARestart()
    {
        Progress.AddCoins(500);
        Progress.AddCoins(-200);
        Progress.SetIsSpinnerOwned(3);
        Progress.CurrentSpinner = 3;
        Progress.BestSpinsCount = 42;
        Progress.CurrentSpeedLevel = 2;

        Restart();

        Assert.Equal(300, Progress.CoinsCount);
        Assert.Equal(500, Progress.TotalEarnedCoins);
        Assert.True(Progress.GetIsSpinnerOwned(3));
        Assert.False(Progress.GetIsSpinnerOwned(2));
        Assert.Equal(3, Progress.CurrentSpinner);
        Assert.Equal(42, Progress.BestSpinsCount);
        Assert.Equal(2, Progress.CurrentSpeedLevel);
        Scene.Wait(0.5f);
        Assert.Equal("300", Scene.Label("CoinsVisualizer._text"));
    }
}
