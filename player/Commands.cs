// The player's commands, one a line, as a person plays: buttons, taps, contacts, drags, keys and waits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>Starts the game as the Unity player does: the first scene, built and run for a frame.</summary>
    public static void Boot()
    {
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.LoadScene("StarScene");
        Host.Frame();
        Host.Frame();
    }
}

public static class Commands
{
    /// <summary>Whether `wait` takes its seconds in real time, as the Unity player's frames do (the player's run); else frames run back to back.</summary>
    public static bool RealTime;

    /// <summary>Runs one command line; false when it could not (unknown command or object).</summary>
    public static bool Run(string line)
    {
        // The line splits into at most three words: the command, one argument, and the rest of the
        // line with its inner spaces. For example, "click Canvas/OK SetLevel 3" gives "click",
        // "Canvas/OK" and "SetLevel 3". An object path therefore cannot contain a space.
        var w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # count as done, and no frame runs for them.
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        string arg = w.Length > 1 ? w[1] : null, rest = w.Length > 2 ? w[2] : null;
        bool ok = true;
        switch (w[0])
        {
            case "scene": SceneManager.LoadScene(arg); break;
            case "click": ok = Act(arg, go => Click(go, rest)); break;
            case "type": ok = Act(arg, go => Type(go, rest)); break;
            case "tap": ok = Act(arg, Host.Tap); break;
            // Both objects must be found and active. The second lookup is nested inside the first,
            // so a missing second object also makes the command false.
            case "hit": ok = Act(arg, a => Act(rest, b => { Host.Hit(a, b); return true; })); break;
            case "leave": ok = Act(arg, a => Act(rest, b => { Host.Leave(a, b); return true; })); break;
            // The number is checked before the object is looked up, so a bad number is reported
            // and no lookup happens.
            case "drag": ok = Number(rest, out float to) && Act(arg, go => Drag(go, to)); break;
            case "key": if (arg == null) return Missing("key"); Host.PressKey(arg); break;
            case "gui":
                if (arg == null) return Missing("label");
                // The label is everything after "gui ", so unlike the other arguments it may
                // contain spaces.
                var label = line.Trim().Substring(4);
                // A label that reads as a number sets the GUI slider instead of pressing a button.
                if (float.TryParse(label, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) Host.SetGuiSlider(v);
                else Host.PressGui(label);
                break;
            // wait and show return here, so they skip the extra frame below; wait runs its own
            // frames.
            case "wait": if (!Number(arg, out float seconds)) return false; Host.Run(seconds, RealTime); return true;
            case "show": Console.Write(arg == null ? Host.Show() : Host.Find(arg) is GameObject g ? Host.Show(g) : "? no object " + arg + "\n"); return true;
            default: Console.WriteLine("? unknown command " + w[0]); return false;
        }
        // Each action that worked gets one frame, so its effects and any queued key or GUI press
        // are seen before the next line; a failed action runs none.
        if (ok) Host.Frame();
        return ok;
    }

    static bool Missing(string what) { Console.WriteLine("? no " + what + " given"); return false; }

    /// <summary>A command's number; false, with a message, when it is missing or not a number.</summary>
    static bool Number(string s, out float value)
    {
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return true;
        if (s == null) return Missing("number");
        Console.WriteLine("? not a number " + s);
        return false;
    }

    /// <summary>
    /// A missing argument (null path) and an inactive object give the same message and false.
    /// </summary>
    static bool Act(string path, Func<GameObject, bool> action)
    {
        var go = path == null ? null : Host.Find(path);
        if (go == null || !go.activeInHierarchy) { Console.WriteLine("? no active object " + path); return false; }
        return action(go);
    }

    /// <summary>A UI click: METHOD [ARG] on the object's behaviours, if its button or toggle takes clicks.</summary>
    static bool Click(GameObject go, string call)
    {
        // With no call text the method name is empty, matches nothing, and ends in "no method".
        var parts = (call ?? "").Split(' ', 2);
        var sel = go.GetComponent<Selectable>();
        // Only a disabled or non-interactable Selectable blocks the click; objects without a
        // Selectable still get the call.
        if (sel != null && (!sel.enabled || !sel.interactable)) { Console.WriteLine("? not clickable " + go.name); return false; }
        bool found = false;
        foreach (var b in go.GetComponents<MonoBehaviour>())
        {
            // On each behaviour, the first public instance method (inherited ones included) with
            // that name is used. It must take one parameter when an argument is given and none
            // otherwise; every behaviour that has one is called.
            var m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == parts[0] && x.GetParameters().Length == (parts.Length > 1 ? 1 : 0));
            if (m == null) continue;
            found = true;
            object[] args;
            // The argument is converted to the parameter's type with the invariant culture, so
            // "2.5" becomes a float. A failure returns at once, after any earlier behaviours were
            // already called.
            try { args = parts.Length > 1 ? new[] { Convert.ChangeType(parts[1], m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) } : null; }
            catch (Exception e) when (e is FormatException || e is OverflowException) { Console.WriteLine("? " + parts[1] + " is not a " + m.GetParameters()[0].ParameterType.Name); return false; }
            // A toggle's isOn is set before the call, so the method sees the new state.
            if (sel is Toggle t && args?[0] is bool on) t.isOn = on;
            // An exception thrown inside the method is logged, and the click still counts as
            // found.
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
        if (!found) Console.WriteLine("? no method " + parts[0] + " on " + go.name);
        return found;
    }

    static bool Type(GameObject go, string text)
    {
        var field = go.GetComponent<InputField>();
        if (field == null) { Console.WriteLine("? no input field on " + go.name); return false; }
        // type with no text empties the field.
        field.text = text ?? "";
        return true;
    }

    static bool Drag(GameObject go, float position)
    {
        var scroll = go.GetComponent<ScrollRect>();
        if (scroll == null) { Console.WriteLine("? no scroll view on " + go.name); return false; }
        // The begin-drag and end-drag handlers on the object are called around the position
        // change, with event data whose event system is null.
        var data = new PointerEventData(null);
        foreach (var h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
        scroll.horizontalNormalizedPosition = position;
        foreach (var h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
        return true;
    }
}
