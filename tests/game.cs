// Runs the start's scene frame by frame for the tests, and keeps what the game prints.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class game
{
    public static GameObject controller;
    public static StringWriter log;

    /// <summary>Builds the scene as the start does and runs it until the labels are filled.</summary>
    public static GameObject start(bool keepSavedName = false)
    {
        if (!keepSavedName) PlayerPrefs.DeleteAll();
        networkManager.sfs = null;
        log = new StringWriter();
        Console.SetOut(log);
        scene.startServices();
        controller = scene.build();
        until(() => get<languageLoader>().langLoaded);
        return controller;
    }

    /// <summary>Starts, gives the user name and waits for the session: balances, settings, the lobby
    /// and the zone's invitation, which it refuses.</summary>
    public static GameObject login(string name)
    {
        start();
        type("userName.nameInput", name);
        click("userName.submitButton");
        // Ida (zone.txt) invites each player who joins the lobby: turned down here.
        until(() => shown("invitationManager.invitationWindow"));
        call("refuseInvitationButton");
        until(() => text("updateCoins.coinsText") != "" && text("getEuro.euroText") != "" && text("getDiamonds.diamondsText") != ""
            && (get<getPlayerSettings>().settingsLoaded || log.ToString().Contains("The user does not exist."))
            && find("networkManager.playerListParent").transform.childCount > 0);
        return controller;
    }

    public static T get<T>() where T : class => controller.GetComponent<T>();
    public static GameObject find(string path) => scene.find(path);
    public static string text(string path) => find(path).GetComponent<Text>().text;
    public static bool shown(string path) => find(path).activeInHierarchy;
    public static void type(string path, string value) => Program.run("type " + path + " " + value);
    public static void click(string path) => Program.run("click " + path);
    public static void call(string method, string arg = null) => Program.run("GameController " + method + (arg == null ? "" : " " + arg));

    /// <summary>Runs frames of 50 ms until the condition holds, for at most 10 s of real time.</summary>
    public static void until(Func<bool> condition)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition() && clock.Elapsed.TotalSeconds < 10)
        {
            Engine.Frame(0.05f);
            Thread.Sleep(1);
        }
        Assert.True(condition(), "timed out; the game printed:\n" + log);
    }

    /// <summary>Runs the given seconds of game time.</summary>
    public static void wait(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.05f) Engine.Frame(0.05f);
    }
}
