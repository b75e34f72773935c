/*
 * Seeds coins and a chosen spinner, restarts, and checks what the first half second on screen
 * shows. This covers the frame rate, the touch setting, labels, prices, the active shop cards and
 * the tutorial fade.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartLoadsProgressAndFillsTheScreen()
    {
        Progress.AddCoins(1234);
        Progress.SetIsSpinnerOwned(1);
        Progress.CurrentSpinner = 1;
        Restart();
        Scene.Wait(0.5f);

        Assert.Equal(45, Application.targetFrameRate);
        Assert.False(Input.multiTouchEnabled);
        Assert.Equal("spinner_1", Object("SpinnerController._spinner").GetComponent<Image>().sprite.name);
        // 1234 coins are shown shortened to three figures, as "1.23K".
        Assert.Equal("1.23K", Text("CoinsVisualizer._text"));
        Assert.Equal("SPINNER SPEEDER (<color=#ffe600ff>1</color>)", Text("SpeedSettings._headerLabel"));
        Assert.Equal("80", Text("FrictionSettings._priceLabel"));
        Assert.Equal("+ 1", Text("SwipesCountSettings._increaseCountLabel"));
        Assert.Equal("CURRENT", Text("SpinnerSettings._getButtonText"));
        // Six cloned spinner cards are expected to be active in the shop.
        Assert.Equal(6, Host.Objects.Count(o => o.name == "SpinnerSettingsVisualizer(Clone)" && o.activeInHierarchy));

        Assert.True(Active("GameController._tutorialGameObject"));
        var tutorial = Object("GameController._tutorialGameObject").GetComponent<Image>();
        var alpha = tutorial.color.a;
        // The tutorial image's alpha must change within 0.2 s, so it is animated, not fixed.
        Scene.Wait(0.2f);
        Assert.NotEqual(alpha, tutorial.color.a);
    }
}
