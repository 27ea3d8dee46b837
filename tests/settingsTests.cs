/*
 * Checks player settings: loading them after login, the two-step edit and save, their effect on
 * buddy status, and the avatar download for an email.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class settingsTests
{
    [Fact]
    public void settings_load_edit_and_save_come_back_on_the_next_load()
    {
        game.login("Max");
        getPlayerSettings settings = game.get<getPlayerSettings>();
        Assert.True(settings.loginToFacbook.isOn);
        Assert.False(settings.joinTournaments.isOn);
        Assert.False(game.shown("getPlayerSettings.euroTransactionButton"));
        Assert.Contains("Facebook login was cancelled.", game.log.ToString());

        // The first submitNewSettings switches to edit mode, with the button reading Save, and the
        // second call saves.
        game.call("submitNewSettings");
        Assert.Equal("Save", game.text("getPlayerSettings.buttonText"));
        game.type("getPlayerSettings.emailField", "max@example.com");
        game.click("getPlayerSettings.joinTournaments");
        game.click("getPlayerSettings.onlineForBuddies");
        game.click("getPlayerSettings.loginToFacbook");
        game.call("submitNewSettings");
        // Fields lock again as soon as the save is sent, before the server confirms it.
        Assert.False(settings.emailField.interactable);
        game.until(() => game.text("getPlayerSettings.statusText") == "Your settings are up to date.");
        Assert.True(game.shown("getPlayerSettings.euroTransactionButton"));
        Assert.True(settings.submitEdit.interactable);

        // A restart with the saved name reloads the settings from the server, and the stored email
        // comes back as the placeholder.
        game.start(keepSavedName: true);
        game.until(() => game.get<getPlayerSettings>().settingsLoaded);
        Assert.Equal("max@example.com", game.text("getPlayerSettings.emailFieldPlaceholder"));
        Assert.True(game.get<getPlayerSettings>().joinTournaments.isOn);
        Assert.True(game.get<getPlayerSettings>().onlineForBuddies.isOn);
        Assert.False(game.get<getPlayerSettings>().loginToFacbook.isOn);
    }

    [Fact]
    public void hiding_the_online_status_makes_the_player_offline_for_buddies()
    {
        game.login("Lea");
        game.call("submitNewSettings");
        game.click("getPlayerSettings.onlineForBuddies");
        game.call("submitNewSettings");
        game.until(() => game.text("getPlayerSettings.statusText") == "Your settings are up to date.");
        Assert.False(game.get<getPlayerSettings>().onlineForBuddiesBool);
        // Turning off onlineForBuddies shows the player as offline in their own buddy list.
        Assert.False(networkManager.sfs.BuddyManager.GetBuddyByName("Lea").IsOnline);
    }

    [Fact]
    public void avatar_is_fetched_for_the_md5_of_the_trimmed_lower_case_email_and_shown()
    {
        game.start();
        // The expected hash is taken from the trimmed, lower-cased address, while the input is
        // padded and mixed case, so both normalizations are proven.
        string md5 = string.Concat(MD5.HashData(Encoding.UTF8.GetBytes("ann@example.com")).Select(b => b.ToString("x2")));
        game.controller.GetComponent<callGravatar>().startDownload(" Ann@Example.COM ");
        game.until(() => game.shown("callGravatar.avatar"));
        Assert.Contains("/avatar/" + md5 + "?", game.log.ToString());
    }
}
