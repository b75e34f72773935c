/*
 * Drives the settings panel and the back key through the scene and checks what the player would
 * see. The first test opens and closes the panel by its button, by a settings toggle and by the
 * fading backdrop. It also checks that a swipe made while the panel is open is ignored, and that
 * one made after it closes counts. The second test checks the order in which Back closes the exit
 * and coins popups, and that confirming exit raises Application.quitting.
 */
using System;
using Assets.Scripts;
using Assets.Scripts.Game;
using UnityEngine;
using Xunit;

public class PanelTests : GameTest
{
    /// <summary>
    /// The panel's height when open is 250 and when closed is 0, as the asserts below expect.
    /// </summary>
    private float PanelY => Object("MenuVisualizer._panel").transform.localPosition.y;

    [Fact]
    public void ThePanelOpensAndClosesAndSwipesWaitMeanwhile()
    {
        Assert.True(Scene.Click("MenuVisualizer._openSettingsButton"));
        Scene.Wait(1);
        Assert.Equal(250, PanelY);
        Assert.Equal("CLICK TO CLOSE PANEL", Text("MenuVisualizer._bottomPanelLabel"));
        Assert.False(Active("GameController._tutorialGameObject"));

        // With the panel open, this swipe must leave the count at 5 and the spinner at zero
        // rotation.
        Scene.Swipe(900, 1500, 300, 1500);
        Assert.Equal("SWIPES LEFT: 5", Text("MovesController._movesCountLabel"));
        Assert.Equal(Vector3.zero, Object("SpinnerController._spinner").transform.localEulerAngles);

        Assert.True(Scene.Click("MenuVisualizer._closeSettingsButton"));
        Scene.Wait(1);
        Assert.Equal(0, PanelY);
        Assert.Equal("CLICK TO OPEN PANEL", Text("MenuVisualizer._bottomPanelLabel"));
        Assert.True(Active("GameController._tutorialGameObject"));
        Assert.False(Active("RewardedAdPanel"));

        // Opening through this toggle is expected to also show RewardedAdPanel, which the plain
        // open button above left hidden.
        Assert.True(Scene.Click("MenuVisualizer._openSettingsToggles", 3));
        Scene.Wait(1);
        Assert.Equal(250, PanelY);
        Assert.True(Active("RewardedAdPanel"));
        Assert.True(Scene.Click("MenuVisualizer._fadingButton"));
        Scene.Wait(1);
        Assert.Equal(0, PanelY);
        Assert.False(Active("MenuVisualizer._fading"));

        Scene.Swipe(900, 1500, 300, 1500);
        Assert.Equal("SWIPES LEFT: 4", Text("MovesController._movesCountLabel"));
    }

    [Fact]
    public void BackClosesTheTopPopupElseAsksToExitAndExitQuits()
    {
        var exitPopup = Scene.Get<ExitConfirmPopup>();
        var coinsPopup = Scene.Get<CoinsRewardsPopup>();
        // With no popup up, Back asks to exit; the watch button then raises the coins popup while
        // the exit popup is still shown.
        Scene.Back();
        Assert.True(exitPopup.IsPopupShown);
        Scene.Click("RewardedAdPanel._watchButton");
        Assert.True(coinsPopup.IsPopupShown);

        // The first Back closes the exit popup and keeps the coins popup; with both gone, Back
        // asks to exit again.
        Scene.Back();
        Assert.False(exitPopup.IsPopupShown);
        Assert.True(coinsPopup.IsPopupShown);
        Scene.Back();
        Assert.False(coinsPopup.IsPopupShown);
        Scene.Back();
        Assert.True(exitPopup.IsPopupShown);
        Assert.True(Scene.Click("ExitConfirmPopup._cancelButton"));
        Assert.False(exitPopup.IsPopupShown);

        var quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Scene.Back();
        Scene.Click("ExitConfirmPopup._exitButton");
        // The handler is removed before asserting, because the static event keeps listeners from
        // one test to the next.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
