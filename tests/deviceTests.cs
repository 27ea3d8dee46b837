using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class deviceTests
{
    [Fact]
    public void plugin_shows_the_welcome_toast_and_prints_its_values_in_the_chat()
    {
        game.start();
        Assert.Contains("Toast: Welcome to Roshambo Tournament- RPS", game.log.ToString());
        // The five calls are expected to add one chat line each, in call order, which the asserts
        // below read back by index.
        foreach (string method in new[] { "ReturnString", "ReturnInt", "ReturnInstanceString", "ReturnInstanceInt", "ReturnInstanceToken" })
            game.call(method);
        string[] lines = game.text("networkManager.chatText").Split('\n');
        Assert.Equal("Hello from testClasses", lines[0]);
        Assert.Equal("11", lines[1]);
        Assert.StartsWith("Hello from testClasses instance ", lines[2]);
        Assert.Matches("^[0-9]+$", lines[3]);
        Assert.Matches("^Token: [A-Za-z0-9_-]{22}$", lines[4]);
    }

    [Fact]
    public void two_touches_moving_together_shrink_the_chat_text_and_apart_grow_it_up_to_max_size()
    {
        game.start();
        Program.run("touch 0 0 5 0 80 0 -5 0");
        // Input.touches is emptied at the end of every Engine.Frame, so each touch command is read
        // by exactly one frame before the size is checked.
        Engine.Frame(0.05f);
        Assert.Equal(30, game.get<networkManager>().chatText.resizeTextMaxSize);
        Program.run("touch 0 0 -10 0 100 0 10 0");
        Engine.Frame(0.05f);
        Assert.Equal(40, game.get<networkManager>().chatText.resizeTextMaxSize);
    }

    [Fact]
    public void sprite_sheet_walks_both_rows_frame_by_frame_and_a_script_without_renderer_disables_itself()
    {
        game.start();
        Material material = game.find("Sprite Sheet").GetComponent<Renderer>().material;
        Assert.Equal(new Vector2(0.25f, 0.5f), material.scales["_MainTex"]);
        var offsets = new List<Vector2>();
        // An offset is recorded only when it differs from the last one, since the sheet may hold a
        // cell for several frames. The list then holds each step of the walk once.
        for (int n = 0; n < 20; n++)
        {
            Engine.Frame(0.05f);
            if (offsets.Count == 0 || !offsets.Last().Equals(material.offsets["_MainTex"])) offsets.Add(material.offsets["_MainTex"]);
        }
        // A scale of 0.25 by 0.5 gives 4 columns and 2 rows, or 8 cells. Nine recorded offsets
        // therefore include at least one jump from the end of a row to the other row.
        Assert.True(offsets.Count >= 9);
        // Left to right along a row; after the last column, the other row (top 0.5, bottom 0).
        for (int n = 1; n < offsets.Count; n++)
        {
            Vector2 last = offsets[n - 1];
            // For example, a last offset of (0.25, 0) expects (0.5, 0), and (0.75, 0.5) expects
            // (0, 0). Quarter steps are exact in float, so plain Equals is enough.
            Assert.Equal(last.x == 0.75f ? new Vector2(0, 0.5f - last.y) : new Vector2(last.x + 0.25f, last.y), offsets[n]);
        }

        // A new GameObject holds only its Transform, so this script finds no Renderer. Its Start
        // runs on the next frame, because Engine.Frame starts every script not yet started.
        spriteLoader bare = new GameObject("bare").AddComponent<spriteLoader>();
        Engine.Frame(0.05f);
        Assert.False(bare.enabled);
    }

    [Fact]
    public void panels_crowd_and_tabs_switch()
    {
        game.start();
        // The second call on the same window must hide it again, so the method toggles visibility
        // rather than only showing it.
        game.call("TogglePanel", "topPlayers.topPlayer_Window");
        Assert.True(game.shown("topPlayers.topPlayer_Window"));
        game.call("TogglePanel", "topPlayers.topPlayer_Window");
        Assert.False(game.shown("topPlayers.topPlayer_Window"));

        game.call("crowdToggle", "false");
        Assert.False(game.shown("showCrowd.crowd1") || game.shown("showCrowd.crowd2"));

        game.call("openMainTab_tournaments");
        Assert.True(game.shown("topPlayers.mainWindow_tournaments"));
        Assert.False(game.shown("topPlayers.mainWindow_players"));
        game.call("openPlayerWindow_fortune500");
        Assert.True(game.shown("topPlayers.playerWindow_fortune100"));
        game.call("openYearlyWindow_previous_euro");
        Assert.True(game.shown("topPlayers.yearlyWindow_previous_euro"));

        game.call("openMainTab_bracelets");
        Assert.True(game.shown("userInventoryNavigator.window_bracelets"));
        Assert.False(game.shown("userInventoryNavigator.window_tattoos"));
        game.call("openMainTab_tattoos");
        Assert.True(game.shown("userInventoryNavigator.window_tattoos"));
    }
}
