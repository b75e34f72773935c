/*
 * Works the settings menu's buttons and checks their results through progress, the log, the audio
 * record and the visible objects. It covers the rewarded video, the saved music toggle, the store
 * link and the leaderboard. For the leaderboard, the Play Games sign-in is made to succeed or fail
 * through PlayGamesPlatform.SignInAccepted.
 */
using Assets.Scripts.Audio;
using Assets.Scripts.Game;
using Assets.Scripts.Leaderboard;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsMenuTests : GameTest
{
    /// <summary>
    /// Counts how many times the leaderboard was logged: the number of parts after splitting on the
    /// phrase, minus one.
    /// </summary>
    private int BoardShown => Log.ToString().Split("Leaderboard LEADERBOARD_ID").Length - 1;

    [Fact]
    public void AWatchedVideoPaysItsReward()
    {
        Scene.Click("MenuVisualizer._openSettingsButton");
        Scene.Wait(1);
        Assert.True(Scene.Click("RewardedAdPanel._watchButton"));
        Assert.Contains("rewarded video shown", Log.ToString());
        // The 100 coins are paid on the watch click itself, before the popup's get button is
        // pressed.
        Assert.Equal(100, Progress.CoinsCount);
        Assert.True(Scene.Get<CoinsRewardsPopup>().IsPopupShown);

        Assert.True(Scene.Click("CoinsRewardsPopup._getButton"));
        Scene.Wait(1);
        Assert.False(Active("CoinsRewardsPopup._fading"));
        Assert.Equal("100", Text("CoinsVisualizer._text"));
        // After the reward, 100 coins are expected to make the speed upgrade icon show.
        Assert.True(Active("SpeedSettings._upgradeAvailableIcon"));
    }

    [Fact]
    public void TheMusicToggleIsSavedAndSilencesTheGame()
    {
        Assert.True(Active("ToggleWithIcons._onIcon"));
        Assert.True(Scene.Click("SettingsMenu._musicToggle"));
        Assert.False(AudioManager.Instance.MusicEnabled);
        Assert.False(Active("ToggleWithIcons._onIcon"));
        Assert.True(Active("ToggleWithIcons._offIcon"));

        // The music setting is expected to survive the restart: the toggle comes back off, and a
        // swipe and a second of play make no sound.
        Restart();
        Assert.False(Object("SettingsMenu._musicToggle").GetComponent<Toggle>().isOn);
        Assert.True(Active("ToggleWithIcons._offIcon"));
        Scene.Swipe(900, 1500, 300, 1500);
        Scene.Wait(1);
        Assert.Empty(AudioSource.Played);

        Scene.Click("SettingsMenu._musicToggle");
        Scene.Back();
        // With music back on, the toggle click and then Back are expected to play exactly these
        // two clips, in this order.
        Assert.Equal(new[] { "Button", "Popup" }, AudioSource.Played);
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        Assert.True(Scene.Click("SettingsMenu._rateUsButton"));
        Assert.Contains("OpenURL: market://details?id=", Log.ToString());
    }

    [Fact]
    public void TheLeaderboardSignsInAndShowsTheLifetimeCoins()
    {
        Progress.AddCoins(70);
        // 70 coins are earned and 30 spent; the board shows 70, the lifetime total, not the
        // balance of 40.
        Progress.AddCoins(-30);
        Assert.True(Scene.Click("SettingsMenu._showLeaderBoardButton"));
        Assert.Contains("Leaderboard LEADERBOARD_ID: 70", Log.ToString());

        PlayRound();
        LeaderboardManager.Instance.ShowLeaderboard();
        Assert.Contains("Leaderboard LEADERBOARD_ID: " + Progress.TotalEarnedCoins, Log.ToString());
        Assert.True(Progress.TotalEarnedCoins > 70);
    }

    [Fact]
    public void ARefusedSignInShowsNoBoardAndALaterClickTriesAgain()
    {
        Progress.AddCoins(25);
        // With sign-in refused, the click shows no board, and a later click with sign-in accepted
        // must try again.
        PlayGamesPlatform.SignInAccepted = false;
        Scene.Click("SettingsMenu._showLeaderBoardButton");
        Assert.Equal(0, BoardShown);

        PlayGamesPlatform.SignInAccepted = true;
        Scene.Click("SettingsMenu._showLeaderBoardButton");
        Assert.NotEqual(0, BoardShown);
        Assert.Contains("Leaderboard LEADERBOARD_ID: 25", Log.ToString());
    }
}
