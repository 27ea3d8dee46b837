// The scene that Unity would load: the game's objects, the scripts on them, their fields and the
// prefabs, built in code. Every public field the scripts leave empty gets its own object, named
// "script.field"; windows and panels (not their texts) start hidden.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class scene
{
    /// <summary>
    /// Made on the first startServices call; later calls return the same one.
    /// </summary>
    static WebServices.Server services;

    /// <summary>Starts the web services stand-in once and points WWW at it.</summary>
    public static WebServices.Server startServices()
    {
        if (services == null)
        {
            services = new WebServices.Server();
            // From here every WWW request goes to this server, so this must run before any script
            // downloads.
            WWW.redirectBase = services.BaseAddress;
        }
        return services;
    }

    public static GameObject build()
    {
        // Scripts are added, then specific fields are wired, and then fill gives every field still
        // null its own object, so the wiring wins; the steps after fill use the objects it made.
        Engine.NewScene();
        var prefabs = new GameObject("Prefabs");
        // The inactive root keeps templates from running, and find skips it.
        prefabs.SetActive(false);

        // The tag lets FindWithTag reach it, as buttonsManager does in Start.
        var gameController = new GameObject("GameController") { tag = "GameController" };
        foreach (Type script in new[] { typeof(networkManager), typeof(languageLoader), typeof(welcomeWindow), typeof(getPlayerSettings),
            typeof(userName), typeof(logInLogger), typeof(getDiamonds), typeof(getEuro), typeof(updateCoins), typeof(invitationManager),
            typeof(buddyManager), typeof(faceBookManager), typeof(callGravatar), typeof(AdMgr), typeof(itemsInventory), typeof(userInventory),
            typeof(userInventoryNavigator), typeof(topPlayers), typeof(toggleButtons), typeof(soundPlayer), typeof(solo), typeof(showCrowd),
            typeof(mobileZoom), typeof(belrovanPluginWrapper) })
            add(gameController, script);
        var canvas = new GameObject("Canvas");
        add(canvas, typeof(buttonsManager));
        var coinShowerObject = new GameObject("Coin Shower");
        add(coinShowerObject, typeof(coinShower));
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var sprite = new GameObject("Sprite Sheet");
        sprite.AddComponent<Renderer>();
        spriteLoader loader = (spriteLoader)add(sprite, typeof(spriteLoader));
        loader._uvTieX = 4;
        loader._uvTieY = 2;

        gameController.GetComponent<networkManager>().canvas = canvas;
        gameController.GetComponent<solo>().canvasUI = canvas;
        // Children in order: name, price, icon, category, sold; child 4, sold, starts hidden.
        GameObject shopItem = prefab(prefabs, "shop item", typeof(Button), "name", "price", "icon", "category", "sold");
        shopItem.transform.GetChild(4).gameObject.SetActive(false);
        gameController.GetComponent<itemsInventory>().shopItemChild = shopItem;
        GameObject inventoryItem = prefab(prefabs, "inventory item", null, "name", "state", "icon", "toggle");
        // Child 3, toggle, gets a Toggle beside its Text and starts hidden.
        inventoryItem.transform.GetChild(3).gameObject.AddComponent<Toggle>();
        inventoryItem.transform.GetChild(3).gameObject.SetActive(false);
        gameController.GetComponent<userInventory>().userItemChild = inventoryItem;
        gameController.GetComponent<topPlayers>().TextPrefab = prefab(prefabs, "ranking text", typeof(Text));
        gameController.GetComponent<topPlayers>().TextPrefab.AddComponent<Button>();
        coinShowerObject.GetComponent<coinShower>().coin = prefab(prefabs, "coin", null);
        GameObject lobbyEntry = prefab(prefabs, "lobby entry", null, "name");
        // getName sits on child 0, the text that networkManager writes each user's name into.
        add(lobbyEntry.transform.GetChild(0).gameObject, typeof(getName));
        gameController.GetComponent<networkManager>().playerListEntry = lobbyEntry;
        // The email typed in the settings is the text of its input field.
        var emailField = new GameObject("getPlayerSettings.emailField");
        gameController.GetComponent<getPlayerSettings>().emailField = emailField.AddComponent<InputField>();
        // Both components sit on one object, so typing into it sets the email text too.
        gameController.GetComponent<getPlayerSettings>().email = emailField.AddComponent<Text>();

        // Only scripts on these four objects are filled; the getName on the lobby entry template
        // keeps its empty fields.
        foreach (GameObject owner in new[] { gameController, canvas, coinShowerObject, sprite })
            foreach (MonoBehaviour script in owner.GetComponents<MonoBehaviour>())
                fill(script);

        // Overwrites the chat text that fill made for mobileZoom, so the two scripts share one.
        gameController.GetComponent<mobileZoom>().chatText = gameController.GetComponent<networkManager>().chatText;
        gameController.GetComponent<userInventory>().userItemParent_tattoos.AddComponent<ToggleGroup>();
        gameController.GetComponent<userInventory>().uesrItemParent_bracelets.AddComponent<ToggleGroup>();
        // Each ranking list starts with its header row, one cell a field: 3, 4 for cash, 5 for combos.
        foreach (FieldInfo list in typeof(topPlayers).GetFields().Where(f => f.Name.EndsWith("Parent") || f.Name.Contains("Tournament")))
            for (int n = 0; n < (list.Name.StartsWith("topThrow") ? 5 : list.Name.EndsWith("Euro") ? 4 : 3); n++)
                new GameObject("header").transform.SetParent(((GameObject)list.GetValue(gameController.GetComponent<topPlayers>())).transform, false);
        // throw1 to throw9 go in order, so child n - 1 is throw n, the index that buttonsManager
        // uses; the holder itself starts hidden as a pictures field.
        GameObject pictures = canvas.GetComponent<buttonsManager>().soloThrowPictures;
        for (int n = 1; n <= 9; n++)
        {
            var picture = new GameObject("throw" + n);
            picture.SetActive(false);
            picture.transform.SetParent(pictures.transform, false);
        }
        return gameController;
    }

    /// <summary>
    /// Calls the generic AddComponent with a type known only at run time, looked up by name alone.
    /// </summary>
    static Component add(GameObject owner, Type script) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(owner, null);

    /// <summary>
    /// Each text child follows argument order, so child indices match the order given.
    /// </summary>
    static GameObject prefab(GameObject prefabs, string name, Type component, params string[] textChildren)
    {
        var root = new GameObject(name);
        root.transform.SetParent(prefabs.transform, false);
        if (component != null) add(root, component);
        foreach (string child in textChildren)
        {
            var part = new GameObject(child);
            part.AddComponent<Text>();
            part.transform.SetParent(root.transform, false);
        }
        return root;
    }

    static void fill(MonoBehaviour script)
    {
        // Only public instance fields declared by the script's own class; a field already set, by
        // build or by an initializer, is skipped.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (field.GetValue(script) != null) continue;
            string name = script.GetType().Name + "." + field.Name;
            string lower = field.Name.ToLower();
            // && binds tighter than ||, so a field named avatar is hidden whatever its type, while
            // the other words hide only GameObject fields: welcomePanel becomes a hidden object.
            bool hidden = field.FieldType == typeof(GameObject) && (lower.Contains("window") || lower.Contains("windwo") || lower.Contains("panel") || lower.Contains("pictures")) || lower == "avatar";
            // Clips are not components, so they get a bare named clip.
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = name });
            else if (field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType))
            {
                var go = new GameObject(name);
                go.SetActive(!hidden);
                if (field.Name.StartsWith("button")) go.AddComponent<Image>();
                // A GameObject field takes the object itself, and a component field takes a new
                // component of its exact type; fields of other types stay unset.
                field.SetValue(script, field.FieldType == typeof(GameObject) ? go : add(go, field.FieldType));
            }
        }
    }

    /// <summary>Any object of the scene, shown or hidden, by name or by a path such as "parent/child";
    /// NAME#K is the K-th of the siblings named NAME.</summary>
    public static GameObject find(string path)
    {
        // Roots are searched depth-first, inactive objects included, and each match of the first
        // part is tried in turn. Later parts must be direct children, so
        // "buttonsManager.soloThrowPictures/throw3" finds the third picture.
        string[] parts = path.Split('/');
        foreach (GameObject root in Engine.Roots.Where(r => r.name != "Prefabs"))
            foreach (Transform t in tree(root.transform))
                if (named(t, parts[0]))
                {
                    Transform found = t;
                    foreach (string part in parts.Skip(1))
                        found = found == null ? null : Enumerable.Range(0, found.childCount).Select(found.GetChild).FirstOrDefault(c => named(c, part));
                    if (found != null) return found.gameObject;
                }
        return null;
    }

    static bool named(Transform t, string part)
    {
        // K counts from 1 among same-named siblings; a root is its own only sibling, so only #1
        // matches it. A K of 0 or past the last matches nothing.
        string[] nameAndPlace = part.Split('#');
        if (t.name != nameAndPlace[0]) return false;
        if (nameAndPlace.Length == 1) return true;
        IEnumerable<Transform> siblings = t.parent == null ? new[] { t } : Enumerable.Range(0, t.parent.childCount).Select(t.parent.GetChild);
        return siblings.Where(s => s.name == t.name).ElementAtOrDefault(int.Parse(nameAndPlace[1]) - 1) == t;
    }

    /// <summary>
    /// Lazily yields t, then each child's subtree in order.
    /// </summary>
    public static IEnumerable<Transform> tree(Transform t) => new[] { t }.Concat(Enumerable.Range(0, t.childCount).SelectMany(n => tree(t.GetChild(n))));
}
