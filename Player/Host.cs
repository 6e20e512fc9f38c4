/*
 * Runs the built scene from text commands. Start resets the player loop, builds the scene from
 * items.txt in the executable's folder and runs one frame. Execute then splits each line,
 * dispatches it and runs one more frame, even after a caught read error. Targets are found by name
 * or by child-index path, and verbs that Dispatch does not know become reflective calls on the
 * target's components.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity plays on a device: it loads the scene, runs the player loop and
/// takes the player's input as typed commands, one a line; one frame runs after each.
/// </summary>
public class Host
{
    public readonly Scene Scene;
    readonly TextWriter output;

    Host(Scene scene, TextWriter output)
    {
        Scene = scene;
        this.output = output;
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    public static Host Start(TextWriter output)
    {
        PlayerLoop.Reset();
        var host = new Host(Scene.Build(Path.Combine(AppContext.BaseDirectory, "items.txt")), output);
        PlayerLoop.Frame();
        return host;
    }

    public void Execute(string line)
    {
        // Splitting into at most three pieces keeps the rest with its spaces: 'type PromoInput ab
        // cd' gives rest 'ab cd'.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // Blank and # lines return before the frame, so they do not advance time.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        string rest = words.Length > 2 ? words[2] : null;
        // A verb with no target, such as a bare 'key', throws IndexOutOfRangeException on words[1]
        // and is reported below.
        try { Dispatch(words, rest); }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            output.WriteLine("error: cannot read '" + line + "'");
        }
        PlayerLoop.Frame();
    }

    void Dispatch(string[] words, string rest)
    {
        switch (words[0])
        {
            case "wait":
                // One Time.deltaTime is taken off because Execute runs one more frame after the
                // command.
                PlayerLoop.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) - Time.deltaTime);
                break;
            case "key":
                PlayerLoop.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "click":
                GameObject pressed = Find(words[1]);
                // The Button listener runs before PlayerLoop.Click, and Find has already reported
                // a missing name.
                pressed?.GetComponent<Button>()?.onClick.Invoke();
                if (pressed != null) PlayerLoop.Click(pressed);
                break;
            case "type":
                Text field = Find(words[1])?.GetComponent<Text>();
                if (field != null) field.text = rest ?? "";
                break;
            case "show":
                GameObject shown = Find(words[1]);
                if (shown != null) Show(shown.transform, "");
                break;
            default:
                Call(words[0], words[1], rest);
                break;
        }
    }

    /// <summary>A name in the scene, or PARENT/N for the N-th child of PARENT.</summary>
    GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        Scene.Objects.TryGetValue(parts[0], out GameObject found);
        foreach (string part in parts.Skip(1))
        {
            // A missing root, or an index that is not a number or is out of range, makes the
            // result null for the rest of the path.
            if (found == null || !int.TryParse(part, out int n) || n < 0 || n >= found.transform.childCount) found = null;
            else found = found.transform.GetChild(n).gameObject;
        }
        if (found == null) output.WriteLine("error: no object " + path);
        return found;
    }

    /// <summary>Calls a public method of the object's component that has it, as a Button's On Click entry does.</summary>
    void Call(string path, string method, string argument)
    {
        GameObject target = Find(path);
        if (target == null) return;
        int count = argument == null ? 0 : 1;
        // The first component in object order that has a public instance method with this name and
        // the right parameter count is used. The count is one only when an argument was given.
        var found = target.GetComponents<Component>()
            .SelectMany(c => c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Select(m => (c, m)))
            .FirstOrDefault(x => x.m.Name == method && x.m.GetParameters().Length == count);
        if (found.m == null)
        {
            output.WriteLine("error: no method " + method + " on " + path);
            return;
        }
        // An int parameter gets int.Parse of the argument, and Execute reports its
        // FormatException; a parameter of any other type gets the string.
        object[] args = count == 0 ? null : new object[] { found.m.GetParameters()[0].ParameterType == typeof(int) ? int.Parse(argument) : argument };
        // Exceptions thrown inside the called method are logged, not printed as command errors.
        try { found.m.Invoke(found.c, args); }
        catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
    }

    /// <summary>
    /// Writes one line per object, with children two spaces deeper, an (inactive) mark, any Text in
    /// quotes and any sprite name in brackets.
    /// </summary>
    void Show(Transform t, string indent)
    {
        GameObject o = t.gameObject;
        string line = indent + o.name + (o.activeSelf ? "" : " (inactive)");
        Text text = o.GetComponent<Text>();
        if (text != null) line += " \"" + text.text + "\"";
        Image image = o.GetComponent<Image>();
        if (image != null) line += " [" + (image.sprite == null ? "" : image.sprite.name) + "]";
        output.WriteLine(line);
        foreach (Transform child in t) Show(child, indent + "  ");
    }
}
