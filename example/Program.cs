/*
 * Runs the game from a text script of commands, one per line. Main builds the first scene and then
 * passes each line to Execute until input runs out or a quit command arrives. Execute echoes the
 * line and dispatches on its first word. Some commands advance frames through Engine. Others reach
 * scripts directly: by reflection in Tap, as collider messages in Touch, or through the
 * CnInputManager stick and buttons. Tap and Show only see the active objects in Engine.all, so
 * they act on whatever the last loaded scene built.
 */
using System;
using System.Globalization;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the game: registers the scenes, loads Splash, then runs one command a
/// line from standard input (see the README), echoing each before what it brings.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line)) { }
        // A quit command has already called Quit, so Quit runs here only when input ran out, and
        // it never runs twice.
        if (line == null) Quit();
    }

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene("Splash");
    }

    static void Quit()
    {
        Engine.SendAll("OnApplicationQuit");
        // The save comes after the message, so the save includes any values that scripts store
        // while handling OnApplicationQuit.
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command; false once the program is to end.</summary>
    public static bool Execute(string line)
    {
        // Removing empty entries lets repeated spaces separate words. A blank line yields no
        // words, so it is skipped without an echo.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        Console.WriteLine("> " + line);
        // These commands act on scripts between frames, so pending Start calls run first, as Unity
        // runs Start before a frame's input. The wait command needs no such call, because every
        // Frame calls StartAll itself.
        if (new[] { "tap", "press", "key", "touch", "part" }.Contains(words[0])) Engine.StartAll();
        switch (words[0])
        {
            // Arguments are not counted: a missing one throws IndexOutOfRangeException out of
            // Execute. At 30 frames a second, "wait 0.5" runs 15 frames, and "wait 0.01" rounds to
            // none.
            case "wait": Engine.Run(Number(words[1])); break;
            case "tap": Tap(words[1], words[2], words.Skip(3).ToArray()); break;
            // "stick 0.5 -1" sets Horizontal to 0.5 and Vertical to -1. Both values stay until the
            // next stick command or until the joystick's OnPointerUp sets them back to 0.
            case "stick": CnInputManager.SetAxis("Horizontal", Number(words[1])); CnInputManager.SetAxis("Vertical", Number(words[2])); break;
            // The press is only seen by GetButtonDown in the next frame, so a wait must follow
            // before any script notices it.
            case "press": CnInputManager.PressButton(words[1]); break;
            case "key": Input.Press(words[1]); break;
            case "touch": Touch(words[1], words[2], "OnTriggerEnter"); break;
            case "part": Touch(words[1], words[2], "OnTriggerExit"); break;
            case "pause": Engine.SendAll("OnApplicationPause", true); break;
            case "resume": Engine.SendAll("OnApplicationPause", false); break;
            case "quit": Quit(); return false;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
        return true;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same way on every machine, whatever its locale's
    /// decimal separator.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Presses OBJECT: METHOD runs on one of its components, else on its parents', else on
    /// the first active component in the scene that has it.</summary>
    static void Tap(string name, string method, string[] args)
    {
        // Find returns only active objects, so an object inside a hidden dialog is refused like
        // one that does not exist.
        var go = GameObject.Find(name);
        var button = go ? go.GetComponent<Button>() : null;
        // The two purchase callbacks can never be tapped. A purchase result therefore only reaches
        // a script through GSSInAppPurchases.
        if (!go || (button != null && !button.interactable) || method == "PurchaseSuccessful" || method == "PurchaseCanceled")
        {
            Console.WriteLine("refused: " + name + " " + method);
            return;
        }
        // A component can be listed twice, once on its own object and once in the scene-wide part,
        // but only the first match is ever invoked.
        var owners = go.GetComponentsInParent<Component>().Concat(Engine.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>()));
        foreach (var c in owners)
        {
            // Methods match by name and parameter count only. "tap Obj Foo 3" reaches a
            // one-parameter Foo whatever that parameter's type is.
            var m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) continue;
            // Conversion runs outside the try, so an argument that cannot be converted throws out
            // of Execute.
            var values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            // As in Engine.Send, an exception thrown by the script is recorded in Engine.lastError
            // and printed, and the session goes on.
            try { m.Invoke(c, values); }
            catch (System.Reflection.TargetInvocationException e) { Engine.lastError = e.InnerException; Console.WriteLine("Exception: " + e.InnerException); }
            return;
        }
        Console.WriteLine("no such method: " + method);
    }

    static object Convert(string text, Type type)
    {
        if (type == typeof(Vector3))
        {
            // "1,0,2.5" gives (1, 0, 2.5). Fewer than three numbers throws.
            var n = text.Split(',').Select(Number).ToArray();
            return new Vector3(n[0], n[1], n[2]);
        }
        // Every other parameter type goes through ChangeType, so "3" becomes an int 3 and "true"
        // becomes a bool.
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static void Touch(string a, string b, string message)
    {
        var first = GameObject.Find(a);
        var second = GameObject.Find(b);
        if (!first || !second)
        {
            Console.WriteLine("refused: " + a + " " + b);
            return;
        }
        // Each object receives the message about the other, the way a physics contact reports to
        // both colliders.
        Send(first, second, message);
        Send(second, first, message);
    }

    static void Send(GameObject to, GameObject other, string message)
    {
        // If the other object has a Collider2D, the "2D" variant is sent with it. Otherwise the 3D
        // message is sent with the other object's Collider, which may be null. Engine.Send skips
        // any component whose method takes a different number of parameters.
        var c2d = other.GetComponent<Collider2D>();
        foreach (var c in to.GetComponents<Component>())
            if (c2d != null) Engine.Send(c, message + "2D", c2d);
            else Engine.Send(c, message, other.GetComponent<Collider>());
    }

    /// <summary>Prints every active object that has a Text, Image or Button.</summary>
    public static void Show()
    {
        Console.WriteLine("scene " + Engine.activeScene);
        foreach (var go in Engine.all.Where(g => g.activeInHierarchy))
        {
            var text = go.GetComponent<Text>();
            var image = go.GetComponent<Image>();
            var button = go.GetComponent<Button>();
            // Objects with none of the three components are left out, so the listing shows only
            // what a player could read or press.
            if (text == null && image == null && button == null) continue;
            Console.WriteLine("  " + go.name
                + (text != null ? ": \"" + text.text + "\"" : "")
                + (image != null ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + (image.sprite ? " " + image.sprite.name : "") : "")
                + (button != null ? (button.interactable ? " [button]" : " [button, disabled]") : ""));
        }
    }
}
