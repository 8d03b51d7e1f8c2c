// The host's part of the engine: it starts the game at the title screen and turns lines of input
// into a player's taps and keystrokes (the commands are listed in the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text. Start installs the asset and scene hooks and opens the title scene.
/// Each Command line then becomes a method call, a pointer tap, typed text, a timed run or a
/// printout of what is on screen. Commands name objects through Find, by the same paths that Show
/// prints.
/// </summary>
public static class Host
{
    /// <summary>Frames let pass after each command.</summary>
    public static int FramesPerCommand = 3;

    public static void Start()
    {
        // The hooks are set before LoadScene, so the title scene is built by Scenes.Build and its
        // asset loads go to Assets.Load.
        Engine.Assets = Assets.Load;
        Engine.SceneBuilder = Scenes.Build;
        SceneManager.LoadScene("TitleScreen");
        Engine.Step();
    }

    public static void Command(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        Engine.Print("> " + line);
        // Split at the first space only, so the rest may itself contain spaces.
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "press": Press(rest); break;
            case "tap": Tap(rest); break;
            case "type": TouchScreenKeyboard.Type(rest); break;
            // wait, show and unknown words return here and skip the frame steps that follow press,
            // tap and type.
            case "wait": Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture)); return;
            case "show": Show(rest); return;
            default: Engine.Print("Unknown command: " + words[0]); return;
        }
        for (int i = 0; i < FramesPerCommand; i++) Engine.Step();
    }

    static void Press(string rest)
    {
        // At most three parts, so an argument of several words reaches the method as one string.
        string[] words = rest.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length < 2)
        {
            Engine.Print("Usage: press <object> <method> [argument]");
            return;
        }
        GameObject go = Find(words[0]);
        if (go == null)
        {
            Engine.Print("No object " + words[0]);
            return;
        }
        string argument = words.Length > 2 ? words[2] : null;
        // A button calls a public method of a script, or of the object itself (SetActive).
        List<object> targets = new List<object> { go };
        // The GameObject comes first, then its scripts in component order. The first public method
        // with the right name and parameter count, and whose argument converts, is called, and the
        // search stops there even if the call throws.
        targets.AddRange(go.GetComponents<MonoBehaviour>());
        foreach (object script in targets)
            foreach (MethodInfo method in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                ParameterInfo[] ps = method.GetParameters();
                if (method.Name != words[1] || ps.Length != (argument == null ? 0 : 1)) continue;
                object value = null;
                if (argument != null && !Convert(argument, ps[0].ParameterType, out value)) continue;
                try { method.Invoke(script, argument == null ? null : new[] { value }); }
                catch (TargetInvocationException e) { Engine.Report(e); }
                return;
            }
        Engine.Print("No method " + words[1] + (argument == null ? "" : " taking " + argument) + " on " + words[0]);
    }

    static bool Convert(string text, Type type, out object value)
    {
        value = null;
        // Only GameObject and Component parameter types cause a Find. For a Component type, the
        // last matching component on the found object is kept. A false result means the text did
        // not parse or named no object.
        GameObject found = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) ? Find(text) : null;
        if (type == typeof(string)) value = text;
        else if (type == typeof(int) && int.TryParse(text, out int i)) value = i;
        else if (type == typeof(float) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) value = f;
        else if (type == typeof(bool) && bool.TryParse(text, out bool b)) value = b;
        else if (type == typeof(GameObject)) value = found;
        else if (found != null)
            foreach (Component c in found.GetComponents<Component>())
                if (type.IsInstanceOfType(c)) value = c;
        return value != null;
    }

    static void Tap(string name)
    {
        GameObject go = Find(name);
        // Every pointer-down handler on the object gets its own fresh event, and one handler
        // throwing does not stop the rest.
        IPointerDownHandler[] handlers = go == null ? new IPointerDownHandler[0] : go.GetComponents<IPointerDownHandler>();
        if (handlers.Length == 0) Engine.Print("Nothing to tap at " + name);
        foreach (IPointerDownHandler handler in handlers)
        {
            try { handler.OnPointerDown(new PointerEventData()); }
            catch (Exception e) { Engine.Report(e); }
        }
    }

    /// <summary>Texts, and the named sprites (an icon's name in brackets, with its tint when not white).</summary>
    static void Show(string filter)
    {
        foreach (GameObject go in All())
        {
            // An empty filter matches every active object, since every path contains the empty
            // string.
            if (!go.activeInHierarchy || !PathOf(go).Contains(filter)) continue;
            Text text = go.GetComponent<Text>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            Image image = go.GetComponent<Image>();
            string shown = text != null && text.enabled ? text.text : "";
            if (sprite != null && sprite.sprite != null && sprite.sprite.name.Length > 0)
                shown = (shown + " [" + sprite.sprite.name + Tint(sprite.color) + "]").Trim();
            if (image != null && image.enabled && image.sprite != null && image.sprite.name.Length > 0)
                shown = (shown + " [" + image.sprite.name + "]").Trim();
            if (shown.Length > 0) Engine.Print(PathOf(go) + ": " + shown + (FaceDown(go) ? " [face down]" : ""));
        }
    }

    static string Tint(Color color)
    {
        // Colours are compared exactly; any colour other than red, green and white is printed only
        // as tinted.
        if (color.Equals(Color.red)) return " red";
        if (color.Equals(Color.green)) return " green";
        return color.Equals(Color.white) ? "" : " tinted";
    }

    /// <summary>Every object of the scene, parents before children, in sibling order.</summary>
    public static IEnumerable<GameObject> All()
    {
        Stack<Transform> stack = new Stack<Transform>();
        // Roots and children are pushed last to first, so pops come out depth first in sibling
        // order, each parent before its children.
        for (int i = Engine.Roots.Count - 1; i >= 0; i--) stack.Push(Engine.Roots[i].transform);
        while (stack.Count > 0)
        {
            Transform t = stack.Pop();
            yield return t.gameObject;
            for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
        }
    }

    /// <summary>The path from the scene's root ("Scene/" left out), names joined by '/'.</summary>
    public static string PathOf(GameObject go)
    {
        string path = go.name;
        // Only a topmost ancestor named Scene is dropped, e.g. Scene/DeckEditor/Slots gives
        // DeckEditor/Slots.
        for (Transform t = go.transform.parent; t != null; t = t.parent)
            if (t.parent != null || t.name != "Scene") path = t.name + "/" + path;
        return path;
    }

    static bool FaceDown(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            // Reads the world rotation of the object and of each ancestor. A y angle strictly
            // between 90 and 270, such as the 180 given to the battle's deck pile, counts as face
            // down.
            float y = t.rotation.eulerAngles.y;
            if (y > 90 && y < 270) return true;
        }
        return false;
    }

    /// <summary>
    /// An object by name or by path: the first segment names any object, each next one a child by
    /// name or "#index". An active match is preferred.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] segments = path.Split('/');
        GameObject inactive = null;
        foreach (GameObject go in All())
        {
            // Every object named like the first segment is tried in traversal order. An active
            // match returns at once; otherwise the first inactive match is returned, or null if
            // there is none.
            if (go.name != segments[0]) continue;
            GameObject found = Descend(go, segments, 1);
            if (found != null && found.activeInHierarchy) return found;
            inactive = inactive ?? found;
        }
        return inactive;
    }

    static GameObject Descend(GameObject go, string[] segments, int index)
    {
        if (index == segments.Length) return go;
        string segment = segments[index];
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Transform child = go.transform.GetChild(i);
            // "#2" selects the child at index 2 whatever its name. A named segment tries every
            // child with that name, in order, until the rest of the path resolves.
            bool match = segment.StartsWith("#") ? segment == "#" + i : child.name == segment;
            GameObject found = match ? Descend(child.gameObject, segments, index + 1) : null;
            if (found != null) return found;
        }
        return null;
    }
}
