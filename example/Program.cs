// The start: does Unity's part and no more. It builds the scene, runs frames in real time and
// reads commands from standard input:
//   OBJECT METHOD [ARG]   calls METHOD on OBJECT's scripts, as a scene button does
//   click OBJECT          clicks a Button or a Toggle
//   type OBJECT TEXT      types TEXT into an input field
//   show OBJECT           prints whether OBJECT is shown, and the texts under it
//   touch X0 Y0 DX0 DY0 X1 Y1 DX1 DY1   two touches for the next frame, with their moves
//   quit
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Services start before the scene, so WWW already points at them when scripts run. Input is
    /// read on a background thread, which never blocks frames or keeps the process alive; at end of
    /// input it queues "quit".
    /// </summary>
    public static void Main()
    {
        scene.startServices();
        scene.build();
        var commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.Add("quit");
        }) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        while (true)
        {
            // Each frame gets the real time since the last one, so the fixed sleep below does not
            // skew timings.
            double now = clock.Elapsed.TotalSeconds;
            Engine.Frame((float)(now - last));
            last = now;
            // Commands run here between frames, never on the reader thread, and all queued ones
            // run before the next frame.
            while (commands.TryTake(out string command))
            {
                if (command.Trim() == "quit") return;
                run(command);
            }
            Thread.Sleep(15);
        }
    }

    public static void run(string command)
    {
        // Three words at most, so typed text keeps its spaces: "type userName.nameInput Ann Lee"
        // gives "type", "userName.nameInput" and "Ann Lee".
        string[] words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "touch")
        {
            // Numbers use the invariant culture, so a dot is the decimal mark; the two touches
            // need eight of them.
            float[] v = command.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
            Input.touches = new[] { new Touch { position = new Vector2(v[0], v[1]), deltaPosition = new Vector2(v[2], v[3]) },
                                    new Touch { position = new Vector2(v[4], v[5]), deltaPosition = new Vector2(v[6], v[7]) } };
            return;
        }
        string rest = command.Trim().Substring(words[0].Length).Trim();
        // click and show take the whole rest as the name, so spaced names work; type takes the
        // second word; a call takes the first word as the object. A lone word finds nothing.
        GameObject target = words.Length < 2 ? null
            : words[0] == "click" || words[0] == "show" ? scene.find(rest) : scene.find(words[words[0] == "type" ? 1 : 0]);
        if (target == null)
        {
            Console.WriteLine("No object " + (words.Length > 1 ? words[1] : words[0]));
            return;
        }
        switch (words[0])
        {
            case "click":
                target.GetComponent<Button>()?.Click();
                target.GetComponent<Toggle>()?.Click();
                break;
            case "type":
                InputField field = target.GetComponent<InputField>();
                if (field != null && !field.interactable) { Console.WriteLine(target.name + " is not editable"); break; }
                // An object may hold both, as the settings email does, so both get the text; with
                // no TEXT both are emptied.
                if (field != null) field.text = words.Length > 2 ? words[2] : "";
                if (target.GetComponent<Text>() != null) target.GetComponent<Text>().text = words.Length > 2 ? words[2] : "";
                break;
            case "show":
                show(target);
                break;
            default:
                // The method is the first word after the object, and the argument is the rest or
                // null: "GameController getUserStats Ann" passes "Ann".
                string method = rest.Split(' ')[0];
                string arg = rest.Length > method.Length ? rest.Substring(method.Length).Trim() : null;
                target.SendMessage(method, arg);
                break;
        }
    }

    static void show(GameObject target)
    {
        Console.WriteLine(target.name + ": " + (target.activeInHierarchy ? "shown" : "hidden"));
        foreach (Transform part in scene.tree(target.transform))
        {
            string path = part.gameObject == target ? target.name : target.name + "/" + string.Join("/", ancestors(part, target.transform));
            string facts = "";
            // A text's size is printed only when resizeTextMaxSize is not 40.
            if (part.GetComponent<Text>() is Text text) facts += " \"" + text.text + "\"" + (text.resizeTextMaxSize != 40 ? " size " + text.resizeTextMaxSize : "");
            if (part.GetComponent<InputField>() is InputField input) facts += " field \"" + input.text + "\"" + (input.interactable ? "" : " locked");
            if (part.GetComponent<Toggle>() is Toggle toggle) facts += toggle.isOn ? " [on]" : " [off]";
            if (part.GetComponent<Button>() is Button button && !(button.enabled && button.interactable)) facts += " (button off)";
            if (part.GetComponent<CanvasGroup>() is CanvasGroup group && !group.interactable) facts += " (not interactable)";
            if (part.GetComponent<Renderer>() is Renderer renderer && renderer.material.offsets.TryGetValue("_MainTex", out Vector2 offset))
                facts += " scale " + renderer.material.scales["_MainTex"] + " offset " + offset;
            // A descendant's own active flag is reported; the target's state is already on the
            // first line.
            if (part.gameObject != target && !part.gameObject.activeSelf) facts += " hidden";
            // Descendants with nothing to report are left out.
            if (facts.Length > 0 || part.gameObject == target) Console.WriteLine("  " + path + ":" + facts);
        }
    }

    static System.Collections.Generic.IEnumerable<string> ancestors(Transform part, Transform top)
    {
        var names = new System.Collections.Generic.List<string>();
        // Climbs from part to top, inserting at the front so that names run downward, with top
        // itself excluded; part must lie under top.
        for (Transform t = part; t != top; t = t.parent) names.Insert(0, t.name);
        return names;
    }
}
