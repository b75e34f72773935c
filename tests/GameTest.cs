using System;
using System.IO;
using System.Reflection;
using Assets.Scripts;
using GooglePlayGames;
using UnityEngine;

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
