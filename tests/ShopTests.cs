/*
 * Buys and chooses spinners through the shop with 400 coins. In this test, card 2 sells spinner 1
 * for 300, card 3 costs 1.50K and stays unaffordable, and card 1 chooses spinner 0 again.
 * Ownership is expected to survive a restart.
 */
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Card selects a spinner card by the index given to Click, and Get presses that card's get or
    /// choose button.
    /// </summary>
    private const string Card = "SpinnerSettingsVisualizer._chooseSpinnerButton";
    private const string Get = "SpinnerSettings._chooseSpinnerButton";

    [Fact]
    public void BuyingAndChoosingSpinners()
    {
        Progress.AddCoins(400);
        Scene.Click("MenuVisualizer._openSettingsButton");

        Scene.Click(Card, 3);
        Assert.Equal("LOCKED", Text("SpinnerSettings._getButtonText"));
        Assert.False(Scene.Click(Get));

        Scene.Click(Card, 2);
        Assert.Equal("300", Text("SpinnerSettings._priceText"));
        Assert.True(Scene.Click(Get));
        Assert.Equal(100, Progress.CoinsCount);
        Assert.Equal(1, Progress.CurrentSpinner);
        Assert.Equal("CURRENT", Text("SpinnerSettings._getButtonText"));
        Assert.Equal("spinner_1", Object("SpinnerController._spinner").GetComponent<Image>().sprite.name);

        Scene.Click(Card, 3);
        // With 100 coins left, the 1500 price is shown as "1.50K", and buying is refused without
        // taking any coins.
        Assert.Equal("1.50K", Text("SpinnerSettings._priceText"));
        Assert.False(Scene.Click(Get));
        Assert.Equal(100, Progress.CoinsCount);

        Scene.Click(Card, 1);
        Assert.Equal("CHOOSE", Text("SpinnerSettings._getButtonText"));
        Assert.True(Scene.Click(Get));
        Assert.Equal(0, Progress.CurrentSpinner);
        Assert.Equal("spinner_0", Object("SpinnerController._spinner").GetComponent<Image>().sprite.name);

        Restart();
        Assert.True(Progress.GetIsSpinnerOwned(1));
        Assert.False(Progress.GetIsSpinnerOwned(2));
    }
}
