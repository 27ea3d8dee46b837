/*
 * Tests the shop and the inventory: listing items, buying with coin and ownership checks, and
 * choosing the worn item. Results are checked both in the scene and in the data of the running web
 * service.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class shopTests
{
    /// <summary>
    /// ?. gives null when no sold marker exists, so the result is compared with true.
    /// </summary>
    static bool sold(string id) => game.find("itemsInventory.shopItemParent/" + id + "/sold")?.activeSelf == true;

    [Fact]
    public void shop_lists_items_and_buys_only_what_the_user_can_afford_and_does_not_own()
    {
        game.login("Lea");
        game.call("loadShopItmes");
        // Lea already owns item 1, so the list is ready once it shows as sold.
        game.until(() => sold("1"));
        Assert.Equal(5, game.find("itemsInventory.shopItemParent").transform.childCount);
        Assert.Equal("Gold", game.text("itemsInventory.shopItemParent/3/name"));
        Assert.Equal("200", game.text("itemsInventory.shopItemParent/3/price"));

        game.call("loadShopItmes");
        // Waits for a second "User items:" log line, since two occurrences split the log into
        // three parts, then proves the reload added no duplicates.
        game.until(() => game.log.ToString().Split("User items:").Length == 3);
        Assert.Equal(5, game.find("itemsInventory.shopItemParent").transform.childCount);
        Assert.Equal(2, game.find("userInventory.userItemParent_tattoos").transform.childCount);
        Assert.True(sold("1"));

        // Item 5 is selected first, but buying by id targets item 1, which is already owned.
        game.click("itemsInventory.shopItemParent/5");
        game.call("buyItem", "1");
        game.until(() => game.log.ToString().Contains("You already own this item."));

        // Clicking item 3 buys it, moving it to the bracelets list and disabling its shop button.
        game.click("itemsInventory.shopItemParent/3");
        game.until(() => sold("3"));
        Assert.Equal("Gold", game.text("userInventory.uesrItemParent_bracelets/3/name"));
        Assert.False(game.find("itemsInventory.shopItemParent/3").GetComponent<Button>().enabled);
        Assert.False(sold("5"));
        WebServices.User lea = scene.startServices().data.users.Single(u => u.name == "Lea");
        // 100 coins remain after the 200 price, and the owned ids become 1 and 3.
        Assert.Equal(100, lea.coins);
        Assert.Equal(new[] { 1, 3 }, lea.items.Select(i => i.id));
    }

    [Fact]
    public void inventory_lists_owned_items_with_the_worn_one_on_and_tells_the_server_a_new_choice()
    {
        game.login("Ann");
        game.call("loadShopItmes");
        game.until(() => game.find("userInventory.uesrItemParent_bracelets").transform.childCount == 2);
        Toggle toggle(string path) => game.find("userInventory." + path + "/toggle").GetComponent<Toggle>();
        // Keeps only the item entries directly under the tattoo list, in their order.
        Assert.Equal(new[] { "0", "1", "2" }, scene.tree(game.find("userInventory.userItemParent_tattoos").transform).Skip(1)
            .Where(t => t.GetComponent<Toggle>() == null && t.parent.name.StartsWith("userInventory")).Select(t => t.name));
        Assert.True(toggle("userItemParent_tattoos/1").isOn);
        Assert.False(toggle("userItemParent_tattoos/0").isOn);
        Assert.Equal("Selected", game.text("userInventory.userItemParent_tattoos/1/state"));
        Assert.True(toggle("uesrItemParent_bracelets/4").isOn);

        // The toggles act as a group: turning one on turns the previous one off and sends the
        // choice to the server.
        game.click("userInventory.userItemParent_tattoos/2/toggle");
        Assert.False(toggle("userItemParent_tattoos/1").isOn);
        game.until(() => game.log.ToString().Contains("Database updated with selected item."));
        WebServices.User ann = scene.startServices().data.users.Single(u => u.name == "Ann");
        // The server's selected flags read 0, 1, 1 after the change.
        Assert.Equal(new[] { 0, 1, 1 }, ann.items.Select(i => i.selected));

        game.click("userInventory.userItemParent_tattoos/1/toggle");
        // Switching back makes the server clear the second flag and set the first.
        game.until(() => ann.items[0].selected == 1 && ann.items[1].selected == 0);
    }
}
