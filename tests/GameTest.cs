using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts;
using Assets.Scripts.Rewards;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the game as a new process would: a fresh save folder, none of the game's
/// singletons, the example's scene built. The log is kept for the test to read.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter Log = new StringWriter();
    private readonly string _saveFolder = Path.Combine(Path.GetTempPath(), "spinner-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Console.SetOut(Log);
        Restart();
    }

    protected Scene Scene { get; private set; }

    protected PlayerProgress Progress => PlayerProgress.Instance;

    protected GameSettings Settings => Scene.Get<GameSettings>();

    protected SpinnerController Spinner => Scene.Get<SpinnerController>();

    protected RewardsController Rewards => Scene.Get<RewardsController>();

    /// <summary>
    /// The object of that name, active or not.
    /// </summary>
    protected static GameObject Object(string name) => Host.Objects.First(o => o.name == name);

    protected static string Text(string name) => Object(name).GetComponent<Text>().text;

    protected static bool Active(string name) => Object(name).activeInHierarchy;

    /// <summary>
    /// The speed label one frame after the spinner got this speed, at the starting friction.
    /// </summary>
    protected static string SpeedLabel(float speed)
    {
        float current = speed - 0.9f * 9.81f * (1f / 45);
        return ((int) (current * 3.6)).ToString();
    }

    protected void WaitUntil(Func<bool> condition, float seconds = 120)
    {
        for (; !condition(); seconds -= Scene.FrameTime)
        {
            Assert.True(seconds > 0, "timed out");
            Scene.Frame();
        }
    }

    /// <summary>
    /// Spends the round's swipes and waits for the rewards popup.
    /// </summary>
    protected void PlayRound()
    {
        for (var i = Settings.TryNumber; i > 0; i--)
            Scene.Swipe(900, 1500, 300, 1500);
        WaitUntil(() => Rewards.IsPopupShown);
    }

    /// <summary>
    /// Starts again from what was saved, as the next run of the game does.
    /// </summary>
    protected void Restart()
    {
        foreach (var type in typeof(InitAll).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                if (field.FieldType == type)
                    field.SetValue(null, null);
        Application.persistentDataPath = _saveFolder;
        PlayGamesPlatform.SignInAccepted = true;
        AudioSource.Played.Clear();
        Scene = new Scene();
    }
}
