/*
 * Plays the solo mode: a seeded match against the computer with its scoring, tie rule and result
 * window, plus the count sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class soloTests
{
    /// <summary>
    /// Presses a pick button and waits until the round counter reaches the given number.
    /// </summary>
    static solo play(string pick, int rounds)
    {
        game.call(pick);
        game.until(() => game.get<solo>().rounds == rounds);
        return game.get<solo>();
    }

    [Fact]
    public void seeded_match_wins_a_round_ties_one_and_ends_with_the_result_window()
    {
        game.start();
        // Seeding makes the computer's picks repeatable, giving scissors and then rock for the
        // first two rounds.
        Random.InitState(2);

        solo match = play("pick0", 1);
        Assert.Equal("1", game.text("solo.humanScoreText"));
        Assert.Equal("Rock blunts scissors.\nYou win the round!", game.text("solo.statusText2"));
        // Pick buttons stay disabled between rounds and turn back on afterwards.
        Assert.False(game.get<solo>().playButtons.interactable);
        game.until(() => match.playButtons.interactable);

        play("pick0", 2);
        // A tie adds a round, raising the maximum from 3 to 4.
        Assert.Equal("4", game.text("solo.maxRoundsText"));
        Assert.Equal("Rock against rock.\nA tie: one more round.", game.text("solo.statusText2"));
        game.until(() => match.playButtons.interactable);

        play("pick0", 3);
        game.until(() => game.shown("solo.resultsWindwo"));
        Assert.Equal("You win the match!", game.text("solo.statusText"));
        Assert.Equal("1", game.text("solo.roundsWonHumanText"));
        // Winning the match drops one coin into the coin shower.
        Assert.Equal(1, game.find("Coin Shower").transform.childCount);

        game.call("startNewGame");
        Assert.False(game.shown("solo.resultsWindwo"));
        Assert.Equal("3", game.text("solo.maxRoundsText"));
        Assert.Equal("0", game.text("solo.humanScoreText"));
        // stopGame resets the rounds won to zero.
        game.call("stopGame");
        Assert.Equal("0", game.text("solo.roundsWonHumanText"));
    }

    [Fact]
    public void count_sounds_play_once_until_play_again()
    {
        game.start();
        game.call("playOne");
        // A second playOne plays no sound until playAgain re-arms it.
        game.call("playOne");
        Assert.Single(game.log.ToString().Split("\n"), l => l.StartsWith("Sound: soundPlayer.one "));
        game.call("playAgain");
        game.call("playOne");
        Assert.Equal(2, game.log.ToString().Split('\n').Count(l => l.StartsWith("Sound: soundPlayer.one ")));
    }
}
