/*
 * Covers start-up and login: localized labels, the welcome panel, settings shown in view mode, the
 * user name prompt, and the balances loaded for a known or an unknown user.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class sessionTests
{
    [Fact]
    public void start_fills_the_labels_then_shows_welcome_settings_view_and_asks_the_name()
    {
        game.start();
        Assert.Equal("Rock", game.text("languageLoader.soloWindow_Rock"));
        Assert.Equal("Round!", game.text("languageLoader.soloWindow_Status"));
        Assert.Equal("Waiting for the other player...", game.text("languageLoader.gameWindow_Status"));
        Assert.True(game.shown("welcomeWindow.welcomePanel"));
        Assert.Equal("View mode.", game.text("getPlayerSettings.statusText"));
        Assert.False(game.get<getPlayerSettings>().emailField.interactable);
        Assert.True(game.shown("userName.userNameWindow"));

        // The welcome panel hides on its own about three seconds after start.
        game.wait(3.1f);
        Assert.False(game.shown("welcomeWindow.welcomePanel"));
    }

    [Fact]
    public void user_name_is_asked_saved_and_starts_the_session()
    {
        game.start();
        // Submitting without a name keeps the prompt open.
        game.click("userName.submitButton");
        Assert.True(game.shown("userName.userNameWindow"));

        game.login("Ann");
        Assert.False(game.shown("userName.userNameWindow"));
        Assert.Equal("Ann", PlayerPrefs.GetString("userName"));
        Assert.Equal("Ann", game.get<networkManager>().playerName);

        // Restarting with keepSavedName reuses the name stored in PlayerPrefs, so no prompt
        // appears and coins load for that user.
        game.start(keepSavedName: true);
        Assert.False(game.shown("userName.userNameWindow"));
        game.until(() => game.text("updateCoins.coinsText") == "500");
    }

    [Fact]
    public void known_user_gets_last_login_diamonds_euros_and_coins()
    {
        game.login("Ann");
        // logInLogger disables itself once a known user's login is recorded, but it stays enabled
        // for an unknown user.
        game.until(() => !game.get<logInLogger>().enabled);
        Assert.Equal("12", game.text("getDiamonds.diamondsText"));
        Assert.Equal("€3.50", game.text("getEuro.euroText"));
        Assert.Equal("500", game.text("updateCoins.coinsText"));
        Assert.Equal(500, game.get<updateCoins>().coins);

        CultureInfo culture = CultureInfo.CurrentCulture;
        // The euro text follows the current culture, so de-DE gives a decimal comma. The finally
        // block restores the culture, because CurrentCulture belongs to the thread that later
        // tests run on.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            game.login("Ann");
            Assert.Equal("€3,50", game.text("getEuro.euroText"));
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void unknown_user_gets_zero_balances_and_no_last_login()
    {
        game.login("Zed");
        game.until(() => game.log.ToString().Contains("The user does not exist\n"));
        Assert.True(game.get<logInLogger>().enabled);
        Assert.Equal("0", game.text("getDiamonds.diamondsText"));
        Assert.Equal("€0.00", game.text("getEuro.euroText"));
        Assert.Equal("0", game.text("updateCoins.coinsText"));
        Assert.Equal("The user does not exist.", game.text("getPlayerSettings.statusText"));
    }
}
