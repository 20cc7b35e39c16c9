/*
 * Drives ServicesManager through one Scene per test. High scores keep the best value and report it
 * to a leaderboard. Play counts and the first-play flag persist for a manager created later. Saved
 * games reach PlayerPrefs.json unreadable, and PlayerPrefs are flushed to that file on pause and
 * quit. A second manager in the same scene reads what the first stored, because PlayerPrefs are
 * only wiped when a Scene is created.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ServicesTests
{
    [Fact]
    public void HighScoresAreKeptSubmittedAndShown()
    {
        using var scene = new Scene();
        Application.platform = RuntimePlatform.Android;
        ServicesManager services = Scene.Add<ServicesManager>();

        services.UpdateHighScore(50, "Board");
        // The lower 30 leaves the kept best at 50, and 50 is also the value that gets reported.
        services.UpdateHighScore(30, "Board");
        services.SubmitHighScore("Board");
        services.ShowLeaderBoard();

        Assert.Equal(50, services.GetHighScore("Board"));
        Assert.Contains("Leaderboard signed in: True", scene.Log);
        Assert.Contains("Social: score 50 reported to Board", scene.Log);
        Assert.Contains("Social: leaderboard shown", scene.Log);
    }

    [Fact]
    public void PlaysAreCountedAndKeptAcrossLaunches()
    {
        using var scene = new Scene();
        ServicesManager services = Scene.Add<ServicesManager>();
        Assert.True(services.GetIsFirstPlay());

        services.PlayOneMoreTime();
        services.PlayOneMoreTime();
        services.SetNotFirstPlay();

        ServicesManager nextLaunch = Scene.Add<ServicesManager>();
        Assert.Equal(2, nextLaunch.GetPlayTime());
        Assert.False(nextLaunch.GetIsFirstPlay());
    }

    [Fact]
    public void SavedGameIsEncryptedAndReadBack()
    {
        using var scene = new Scene();
        // Each manager is called before its Start, as another script's Awake would.
        Assert.Null(Scene.Add<ServicesManager>().GetSaveGame<Dictionary<string, int>>(null));
        // With nothing saved yet and a null default, reading the save game gives null.
        ServicesManager services = Scene.Add<ServicesManager>();
        services.SaveGame(new Dictionary<string, int> { ["ForestLevel"] = 7 });
        services.SaveData();

        ServicesManager nextLaunch = Scene.Add<ServicesManager>();
        Assert.Equal(7, nextLaunch.GetSaveGame<Dictionary<string, int>>(null)["ForestLevel"]);
        // The stored JSON lacks the plain key, so the save does not reach disk as readable text.
        Assert.DoesNotContain("ForestLevel", File.ReadAllText("PlayerPrefs.json"));
    }

    [Fact]
    public void DataIsSavedOnPauseAndQuitAndCleared()
    {
        using var scene = new Scene();
        ServicesManager services = Scene.Add<ServicesManager>();
        services.PlayOneMoreTime();
        File.Delete("PlayerPrefs.json");

        // Resuming (false) writes nothing to disk; only pausing (true) and quitting flush
        // PlayerPrefs to the file.
        services.gameObject.SendMessage("OnApplicationPause", false);
        Assert.False(File.Exists("PlayerPrefs.json"));
        services.gameObject.SendMessage("OnApplicationPause", true);
        Assert.Contains("PlayTime", File.ReadAllText("PlayerPrefs.json"));
        File.Delete("PlayerPrefs.json");
        services.gameObject.SendMessage("OnApplicationQuit");
        Assert.True(File.Exists("PlayerPrefs.json"));

        services.ClearData();
        Assert.False(PlayerPrefs.HasKey("PlayTime"));
    }

    [Fact]
    public void GameServicesControllerSendsTheKeptBest()
    {
        using var scene = new Scene();
        Application.platform = RuntimePlatform.Android;
        // ServicesManager.Instance is used without adding a manager first, and the controller
        // later reports this kept best of 40.
        ServicesManager.Instance.UpdateHighScore(40, "NormalLBGet5");

        GameServicesController controller = GameServicesController.Instance();
        controller.ShowLeaderboards();

        // Instance returns the single controller in the scene on each call.
        Assert.Same(controller, UnityEngine.Object.FindObjectOfType<GameServicesController>());
        Assert.Same(controller, GameServicesController.Instance());
        Assert.Contains("Social: score 40 reported to NormalLBGet5", scene.Log);
    }
}
