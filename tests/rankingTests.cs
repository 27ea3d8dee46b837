/*
 * Tests the ranking screen, whose refresh fetches the ranking lists from the test web service one
 * request after another and fills one parent object per list with rows. The refresh button stays
 * disabled while the chain runs and is enabled again when it ends, whether it finishes or fails.
 * Both tests use that as the completion signal.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class rankingTests
{
    /// <summary>
    /// Counts the direct children of a list parent, one per row.
    /// </summary>
    static int rows(string parent) => game.find("topPlayers." + parent).transform.childCount;

    [Fact]
    public void refresh_runs_the_chain_fills_the_lists_marks_own_rows_and_the_stats_bar()
    {
        game.login("Ann");
        game.call("getPlayerRanking");
        Assert.False(game.get<topPlayers>().refreshButton.interactable);
        game.until(() => game.get<topPlayers>().refreshButton.interactable);

        Assert.Equal(12, rows("topPlayerPrefabParent"));
        Assert.Equal(15, rows("topThrowComboParent"));
        Assert.Equal(12, rows("weeklyCurrentTournamentEuro"));
        Assert.Equal(8, rows("yearlyPreviousTournamentEuro"));
        Assert.Equal("Total: 700 <<", game.text("topPlayers.totalScoreText"));
        Assert.Equal(">> Daily: 7", game.text("topPlayers.dailyScoreText"));
        Assert.Equal("Weekly: 60", game.text("topPlayers.weeklyScoreText"));
        // Row index 7 holds the player's own name, marked by a zero green channel.
        Transform ownName = game.find("topPlayers.topPlayerPrefabParent").transform.GetChild(7);
        Assert.Equal("Ann", ownName.GetComponent<Text>().text);
        Assert.Equal(0f, ownName.GetComponent<Text>().color.g);
        // Another row's colour is compared to three decimal places, since 129/255 is not exact in
        // float.
        Assert.Equal(129 / 255f, game.find("topPlayers.topPlayerPrefabParent").transform.GetChild(4).GetComponent<Text>().color.g, 3);

        ownName.GetComponent<Button>().Click();
        Assert.True(game.shown("topPlayers.topPlayer_Window"));

        // A second refresh leaves 12 rows, so lists are rebuilt rather than appended to.
        game.call("getPlayerRanking");
        game.until(() => game.get<topPlayers>().refreshButton.interactable);
        Assert.Equal(12, rows("topPlayerPrefabParent"));
    }

    [Fact]
    public void a_failed_request_stops_the_chain_there_and_enables_refresh_again()
    {
        game.login("Ann");
        string original = WWW.redirectBase;
        // Copies the fixture data without the monthly tournament ranking and serves it from a
        // temporary file, so that one request returns 404.
        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "WebServices", "data.json")));
        data["rankings"].AsObject().Remove("tournament_current_monthly_ranking_jhz.php");
        string file = Path.GetTempFileName();
        File.WriteAllText(file, data.ToJsonString());
        using (var broken = new WebServices.Server(file))
            try
            {
                // The finally block restores the redirect, so later tests use the normal service
                // again.
                WWW.redirectBase = broken.BaseAddress;
                game.call("getPlayerRanking");
                game.until(() => game.log.ToString().Contains("WWW Error: 404"));
                // The extra second gives any request after the failure time to change rows before
                // the counts are checked.
                game.wait(1);
            }
            finally { WWW.redirectBase = original; }
        Assert.Equal(9, rows("dailyCurrentTournament"));
        Assert.Equal(3, rows("monthlyCurrentTournament"));
        Assert.Equal(3, rows("yearlyCurrentTournament"));
        Assert.True(game.get<topPlayers>().refreshButton.interactable);
    }
}
