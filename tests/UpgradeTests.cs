/*
 * xUnit tests that drive the game scene through GameTest helpers. Each test seeds Progress, clicks
 * controls named as "Object._field" paths, then checks Progress, Settings and label text. The
 * expected numbers assume a fresh start: no coins, every upgrade at level 0 and MaxSpeed 50, as
 * TooFewCoinsBuyNothing confirms.
 */
using Assets.Scripts;
using Xunit;

public class UpgradeTests : GameTest
{
    /// <summary>
    /// Adds 100 coins, opens the settings menu and waits one step so the rows exist, then requires
    /// that the row's upgrade button accepts the click.
    /// </summary>
    private void Buy(string row)
    {
        Progress.AddCoins(100);
        Scene.Click("MenuVisualizer._openSettingsButton");
        Scene.Wait(1);
        Assert.True(Scene.Click(row + "._upgradeButton"));
    }

    [Fact]
    public void TheMaxSpeedUpgradeRaisesTheSpeedCap()
    {
        // From 100 coins, level 1 costs 50, leaving 50, and raises the cap from 50 to 60. The row
        // then shows the next level, its percentage and the next price.
        Buy("SpeedSettings");
        Assert.Equal(60, Settings.MaxSpeed);
        Assert.Equal(1, Progress.CurrentSpeedLevel);
        Assert.Equal(50, Progress.CoinsCount);
        Assert.Equal("SPINNER SPEEDER (<color=#ffe600ff>2</color>)", Text("SpeedSettings._headerLabel"));
        Assert.Equal("+16%", Text("SpeedSettings._increaseCountLabel"));
        Assert.Equal("200", Text("SpeedSettings._priceLabel"));

        Scene.Click("MenuVisualizer._closeSettingsButton");
        Scene.Wait(1);
        // Three right-to-left swipes, so the speed label should end at the new cap of 60.
        Scene.Swipe(900, 1500, 300, 1500);
        Scene.Swipe(900, 1500, 300, 1500);
        Scene.Swipe(900, 1500, 300, 1500);
        Assert.Equal(SpeedLabel(60), Text("SpeedVisualizer._text"));
    }

    [Fact]
    public void TheFrictionUpgradeLowersTheFriction()
    {
        // Friction level 1 costs 80, leaving 20 of the 100 coins.
        Buy("FrictionSettings");
        Assert.Equal(0.8f, Settings.FrictionFactor, 5);
        Assert.Equal(1, Progress.CurrentFrictionLevel);
        Assert.Equal(20, Progress.CoinsCount);
        Assert.Equal("-12%", Text("FrictionSettings._increaseCountLabel"));
        Assert.Equal("300", Text("FrictionSettings._priceLabel"));
    }

    [Fact]
    public void TheExtraTryUpgradeAddsASwipeToTheRound()
    {
        // The extra swipe costs all 100 coins, raising the swipe count from 5 to 6.
        Buy("SwipesCountSettings");
        Assert.Equal(6, Settings.TryNumber);
        Assert.Equal(1, Progress.CurrentSpinsCountLevel);
        Assert.Equal(0, Progress.CoinsCount);
        Assert.Equal("SWIPES LEFT: 6", Text("MovesController._movesCountLabel"));
        Assert.Equal("400", Text("SwipesCountSettings._priceLabel"));
    }

    [Fact]
    public void EachRowShowsMaxAfterItsLastLevel()
    {
        // Level 5 is the last level. Restart rebuilds the rows from this state, and the large coin
        // balance shows that MAX depends on the level, not on coins.
        Progress.CurrentSpeedLevel = 5;
        Progress.CurrentFrictionLevel = 5;
        Progress.CurrentSpinsCountLevel = 5;
        Progress.AddCoins(1000000);
        Restart();
        foreach (var row in new[] { "SpeedSettings", "FrictionSettings", "SwipesCountSettings" })
        {
            Assert.Contains("MAX", Text(row + "._headerLabel"));
            Assert.Equal("MAX", Text(row + "._increaseCountLabel"));
            Assert.Equal("", Text(row + "._priceLabel"));
            Assert.False(Active(row + "._upgradeButton"));
            Assert.False(Active(row + "._upgradeAvailableIcon"));
        }
    }

    [Fact]
    public void TooFewCoinsBuyNothing()
    {
        // 49 coins is one short of the cheapest price, the 50 paid in the speed test.
        Progress.AddCoins(49);
        Scene.Click("MenuVisualizer._openSettingsButton");
        foreach (var row in new[] { "SpeedSettings", "FrictionSettings", "SwipesCountSettings" })
        {
            Assert.False(Scene.Click(row + "._upgradeButton"));
            Assert.False(Active(row + "._upgradeAvailableIcon"));
        }
        Scene.Click("SpinnerSettingsVisualizer._chooseSpinnerButton", 2);
        Assert.False(Scene.Click("SpinnerSettings._chooseSpinnerButton"));
        Assert.Equal(49, Progress.CoinsCount);
        Assert.Equal(50, Settings.MaxSpeed);
        Assert.Equal(0, Progress.CurrentSpeedLevel);
        Assert.False(Progress.GetIsSpinnerOwned(1));
    }

    [Fact]
    public void PriceLabelsShortenThousandsAndMillions()
    {
        Assert.Equal("1000", Utils.GetPriceLabel(1000));
        // Sums are truncated, not rounded: 12345 gives 12.34K. 1000000 still shows as K, so M
        // starts above one million.
        Assert.Equal("12.34K", Utils.GetPriceLabel(12345));
        Assert.Equal("1000.00K", Utils.GetPriceLabel(1000000));
        Assert.Equal("1.23M", Utils.GetPriceLabel(1234567));
    }

    [Fact]
    public void SettingsKeepTheirBounds()
    {
        // FrictionFactor is clamped to 0.01 to 0.99. TryNumber is at least 1. MaxSpeed, Speed and
        // MinSpeed are at least 0.01, and Speed has no upper cap.
        Settings.FrictionFactor = 1.5f;
        Assert.Equal(0.99f, Settings.FrictionFactor);
        Settings.FrictionFactor = -2;
        Assert.Equal(0.01f, Settings.FrictionFactor);
        Settings.TryNumber = 0;
        Assert.Equal(1, Settings.TryNumber);
        Settings.MaxSpeed = -1;
        Assert.Equal(0.01f, Settings.MaxSpeed);
        Settings.Speed = 0;
        Assert.Equal(0.01f, Settings.Speed);
        Settings.Speed = 500;
        Assert.Equal(500, Settings.Speed);
        Settings.MinSpeed = 0;
        Assert.Equal(0.01f, Settings.MinSpeed);
    }
}
