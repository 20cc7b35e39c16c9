/*
 * Checks two engine behaviours in a fresh Scene. The board collider is resized in Start to fit the
 * screen's aspect. Remote ad settings start from defaults, a server update replaces them and saves
 * them to PlayerPrefs, and a later update that brings nothing leaves them unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EngineTests
{
    [Theory]
    [InlineData(2340, 4.5f)]
    [InlineData(1920, 5f)]
    public void BoardColliderFitsTheScreenShape(int height, float size)
    {
        using var scene = new Scene();
        Screen.width = 1080;
        // With the width fixed at 1080, the taller 2340 screen gives 4.5 and the 1920 screen gives
        // 5, so a longer screen gets a smaller square collider.
        Screen.height = height;
        ScaleToScreen board = Scene.Add<ScaleToScreen>();
        board.gameObject.AddComponent<BoxCollider2D>();

        board.gameObject.SendMessage("Start");

        Assert.Equal(size, board.GetComponent<BoxCollider2D>().size.x);
        Assert.Equal(size, board.GetComponent<BoxCollider2D>().size.y);
    }

    [Fact]
    public void RemoteSettingsFromTheServerAreKeptAndReadBack()
    {
        using var scene = new Scene();
        RemoteSettingsManager settings = Scene.Add<RemoteSettingsManager>();
        settings.gameObject.SendMessage("Start");
        Assert.Equal((1, 1), (settings.GetFullAdInt(), settings.GetMrecInt()));

        RemoteSettings.ServerValues = new Dictionary<string, int> { ["FullAdType"] = 2, ["MrecInitKey"] = 0 };
        RemoteSettings.ForceUpdate();
        Assert.Equal((2, 0), (settings.GetFullAdInt(), settings.GetMrecInt()));
        Assert.Equal(2, PlayerPrefs.GetInt("FullAdType"));

        RemoteSettings.ServerValues = null;
        RemoteSettings.ForceUpdate();
        Assert.Equal((2, 0), (settings.GetFullAdInt(), settings.GetMrecInt()));
    }
}
