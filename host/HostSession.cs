// The start's session: loads the scene from MainManager, runs the frame loop on typed commands and prints
// the screen (labels, buttons, sliders, sprites in the camera's view, music and sounds) after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Each command runs synchronously against the engine host. Do parses it into engine calls and
/// frames, and Run returns what the game wrote during them followed by a fresh Screen listing. A
/// refused command stops before any frame runs.
/// </summary>
public class HostSession
{
    /// <summary>
    /// Collects everything the game writes through EngineHost.Out; Run empties it after each
    /// command, so each reply holds only that command's messages.
    /// </summary>
    readonly StringWriter m_Out = new StringWriter();
    /// <summary>
    /// Find looks up type names only in the assembly that defines MainManager, so commands can name
    /// only that assembly's types.
    /// </summary>
    readonly Assembly m_Game = typeof(MainManager).Assembly;
    /// <summary>
    /// How many entries of EngineHost.SoundsPlayed earlier screens have already listed; Screen
    /// prints only the entries after that count.
    /// </summary>
    int m_SoundsShown;

    public bool Ended { get { return EngineHost.QuitRequested; } }

    /// <summary>
    /// The host is reset first, then given the data path and the output writer, before SceneLoader
    /// builds the scene from SceneTable.Rows for MainManager; one frame runs before any command is
    /// read.
    /// </summary>
    public HostSession(string dataPath)
    {
        EngineHost.Reset();
        EngineHost.PersistentDataPath = dataPath;
        EngineHost.Out = m_Out;
        SceneLoader.Load<MainManager>(SceneTable.Rows);
        EngineHost.Frame();
    }

    // Runs one command; returns the messages it caused and the screen, or why it was refused.
    public string Run(string line)
    {
        // Once the game has quit, every command is refused without being parsed; the line is
        // trimmed so leading spaces don't shift the words.
        string refused = Ended ? "the game has ended" : Do(line.Trim());
        StringBuilder sb = new StringBuilder(m_Out.ToString());
        // Clearing the writer's buffer after copying it keeps the next reply from repeating these
        // messages.
        m_Out.GetStringBuilder().Clear();
        // A refused command gets its reason after any pending messages and no screen.
        if (refused != null) sb.AppendLine("? " + refused);
        else sb.Append(Screen());
        return sb.ToString();
    }

    string Do(string line)
    {
        // Words are split on spaces with empty entries dropped, so "tap  10   20" still gives
        // three words.
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "empty command";
        Vector2 a, b;
        switch (w[0])
        {
            // Everything after the target is rejoined with single spaces into the one argument;
            // with no further words the handler gets no argument.
            case "click": return w.Length < 2 ? "usage: click Type[#n].Method [arg]" : Click(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null);
            case "type":
                // type reads the raw line instead of the split words so the text keeps its own
                // spacing; \s? takes only one separator, so "type X.f  a  b" sets " a  b", and
                // "type X.f" sets an empty text.
                Match m = Regex.Match(line, @"^type\s+(\S+)\s?(.*)$");
                return m.Success ? Type(m.Groups[1].Value, m.Groups[2].Value) : "usage: type Type[#n].field text";
            case "tap":
                // A point tap hovers the main camera's object, so it lands on the game world and
                // not on a GUI control; numbers that fail to parse fall through to the usage text.
                if (w.Length == 3 && Point(w[1], w[2], out a)) return Touch(a, null, World());
                // A single word names a scene object: the touch lands on that object's screen
                // point with the object hovered.
                if (w.Length == 2) return TouchObject(w[1], null);
                return "usage: tap X Y | tap Type[#n]";
            case "drag":
                if (w.Length == 5 && Point(w[1], w[2], out a) && Point(w[3], w[4], out b)) return Touch(a, b, World());
                if (w.Length == 3) return TouchObject(w[1], w[2]);
                return "usage: drag X1 Y1 X2 Y2 | drag Type[#n] Type[#n]";
            case "key":
                // Escape is the only key accepted; it is pressed and one frame runs so the game
                // can see it.
                if (w.Length != 2 || w[1] != "escape") return "usage: key escape";
                EngineHost.PressKey(KeyCode.Escape);
                EngineHost.Frame();
                return null;
            case "frames":
                // N of 0 is accepted and runs no frame; the loop also stops as soon as the game
                // quits.
                if (w.Length != 2 || !int.TryParse(w[1], out int n) || n < 0) return "usage: frames N";
                for (int i = 0; i < n && !Ended; i++) EngineHost.Frame();
                return null;
            case "wait":
                if (w.Length != 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s) || s < 0) return "usage: wait SECONDS";
                // The target is lowered by a hundredth of FixedStep so that a device time falling
                // just short of it through float rounding doesn't cost an extra frame; wait 0 runs
                // no frame.
                float end = EngineHost.DeviceTime + s - EngineHost.FixedStep * 0.01f;
                while (EngineHost.DeviceTime < end && !Ended) EngineHost.Frame();
                return null;
            case "speedhack":
                if (w.Length != 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) || f <= 0) return "usage: speedhack F";
                // The factor is only stored here; no frame runs until a later command.
                EngineHost.SpeedHack = f;
                return null;
            // Runs nothing, so Run returns just the pending messages and the screen.
            case "screen": return null;
            case "quit":
                // Ended reads EngineHost.QuitRequested, so once the host reports the request,
                // every later command is refused and Program's loop stops.
                Application.Quit();
                return null;
        }
        return "unknown command " + w[0] + " (click, type, tap, drag, key, frames, wait, speedhack, screen, quit)";
    }

    // --- click and type ---

    string Click(string target, string arg)
    {
        // The target is a type name, an optional #n index among its live instances, and a method
        // name, e.g. "Shop_ScrollItem#2.Evt_Btn_Purchase".
        Match m = Regex.Match(target, @"^(\w+)(?:#(\d+))?\.(\w+)$");
        if (!m.Success) return "usage: click Type[#n].Method [arg]";
        string why = Find(m.Groups[1].Value, m.Groups[2].Value, out Component c);
        if (why != null) return why;
        // At most one argument can come from the command line.
        int argCount = arg == null ? 0 : 1;
        // The first public instance method with that name is taken if argCount values can call it
        // and all further parameters are optional; for "click X.M 5", both M(int) and M(int, bool
        // b = false) qualify, and whichever reflection lists first wins.
        MethodInfo method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .FirstOrDefault(mi => mi.Name == m.Groups[3].Value && mi.GetParameters().Length >= argCount
                && mi.GetParameters().Skip(argCount).All(p => p.IsOptional));
        if (method == null) return c.GetType().Name + " has no public method " + m.Groups[3].Value + " taking " + argCount + " argument(s)";
        string key = c.GetType().Name + "." + method.Name;
        // A handler missing from the button table still counts as a button on its component's own
        // object ("") when named Evt_Btn_*; otherwise it counts as "none".
        if (!s_Buttons.TryGetValue(key, out string at)) at = method.Name.StartsWith("Evt_Btn_") ? "" : "none";
        if (at == "none") return key + " is not a button's handler";
        ParameterInfo[] ps = method.GetParameters();
        object[] args = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            // Parameters beyond the given argument take their declared default values.
            if (i >= argCount) { args[i] = ps[i].DefaultValue; continue; }
            // A Component parameter is filled with a scene object named as Type[#n] and checked
            // against the parameter's type; any other parameter type is parsed from the text by
            // Convert.
            if (typeof(Component).IsAssignableFrom(ps[i].ParameterType))
            {
                // A button passing an object of the scene: Type[#n].
                Match a = Regex.Match(arg, @"^(\w+)(?:#(\d+))?$");
                if (!a.Success) return "usage: click Type[#n].Method Type[#n]";
                why = Find(a.Groups[1].Value, a.Groups[2].Value, out Component o);
                if (why != null) return why;
                if (!ps[i].ParameterType.IsInstanceOfType(o)) return arg + " is not a " + ps[i].ParameterType.Name;
                args[i] = o;
            }
            else if (!Convert(arg, ps[i].ParameterType, out args[i])) return "cannot read '" + arg + "' as " + ps[i].ParameterType.Name;
        }
        // The button check runs after the arguments are built because an "arg." path reads the
        // object the button passes.
        why = Pressable(key, c, args, at);
        if (why != null) return why;
        // An exception inside the handler is written into the session output with its stack trace
        // instead of ending the session, and the frame still runs.
        try { method.Invoke(c, args); }
        catch (TargetInvocationException e) { m_Out.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target + ")\n" + e.InnerException.StackTrace); }
        EngineHost.Frame();
        return null;
    }

    string Type(string target, string text)
    {
        // This one target skips the field lookup: the text goes straight to the plugin's
        // EnterCode, followed by one frame.
        if (target == "Coupon.code")
        {
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.EnterCode(text);
            EngineHost.Frame();
            return null;
        }
        Match m = Regex.Match(target, @"^(\w+)(?:#(\d+))?\.(\w+)$");
        if (!m.Success) return "usage: type Type[#n].field text";
        string why = Find(m.Groups[1].Value, m.Groups[2].Value, out Component c);
        if (why != null) return why;
        FieldInfo field = c.GetType().GetField(m.Groups[3].Value, BindingFlags.Instance | BindingFlags.Public);
        // The field must be a public instance field declared exactly as UILabel.
        if (field == null || field.FieldType != typeof(UILabel)) return c.GetType().Name + " has no UILabel field " + m.Groups[3].Value;
        // It must also be listed in SceneTable.Inputs as "Type.field".
        if (Array.IndexOf(SceneTable.Inputs, c.GetType().Name + "." + field.Name) < 0) return c.GetType().Name + "." + field.Name + " is not an input field";
        UILabel label = (UILabel)field.GetValue(c);
        // A null or hidden label is refused, so text can only go into a field that is on screen.
        if (label == null || !label.gameObject.activeInHierarchy) return m.Groups[3].Value + " is not on screen";
        // The text is set directly and one frame runs, so the game reads it on that frame.
        label.text = text;
        EngineHost.Frame();
        return null;
    }

    // SceneTable.Buttons with its "Type.M1 M2" and "T1.M T2.M" rows split.
    static readonly Dictionary<string, string> s_Buttons = SceneTable.Buttons
        .SelectMany(row => row.Key.Split(' ').Select(k => (key: k.Contains('.') ? k : row.Key.Split('.')[0] + "." + k, row.Value)))
        .ToDictionary(row => row.key, row => row.Value);

    // The button of a handler, at a field path from its component ("" = its own object; a path may start at
    // "arg", the object the button passes, or at another game type's scene object; "a|b" or an array: a button
    // in each place): refused while hidden (its object or a parent inactive) or disabled.
    string Pressable(string handler, object owner, object[] args, string at)
    {
        // Holds the last refusal; the first place that is shown and enabled ends the search with
        // null.
        string why = null;
        List<object> places = new List<object>();
        // "a|b" lists alternative places; each is followed from the handler's component.
        foreach (string place in at.Split('|'))
        {
            object o = owner;
            // Empty segments are dropped, so "" leaves the component itself as the place.
            foreach (string name in place.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                FieldInfo f = o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
                // "arg" counts only as the first segment and means the handler's first argument. A
                // segment that isn't a public field is taken as a game type name whose first live
                // instance becomes the place, as in "MainGUI_Ctrl.m_objTop2GUI".
                if (name == "arg" && o == owner) o = args[0];
                else if (f != null) o = f.GetValue(o);
                else { Find(name, "", out Component other); o = other; }
            }
            // An array contributes each of its elements, so one entry can stand for a row of
            // buttons.
            if (o is Array array) places.AddRange(array.Cast<object>());
            else places.Add(o);
        }
        foreach (object o in places)
        {
            // A place may be a GameObject or a component, judged by its object's
            // activeInHierarchy. Only a UIButton also carries an enabled state; any other place
            // passes once it is active.
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            if (!go.activeInHierarchy) why = "the button of " + handler + " is not on screen (" + Path(go) + ")";
            else if (o is UIButton button && !button.isEnabled) why = "the button of " + handler + " is disabled (" + Path(go) + ")";
            else return null;
        }
        return why;
    }

    // The n-th live instance of a game type; refused unless it is active in the hierarchy.
    string Find(string typeName, string number, out Component found)
    {
        found = null;
        // Assembly.GetType is given a bare name, so only types declared outside any namespace can
        // match.
        System.Type type = m_Game.GetType(typeName);
        if (type == null || !typeof(Component).IsAssignableFrom(type)) return "no game type " + typeName;
        List<Component> all = new List<Component>();
        // Instances are numbered in the order SceneObjects and SceneLoader.Components return them,
        // and inactive ones count too, so #n depends on that order.
        foreach (GameObject go in EngineHost.SceneObjects())
            all.AddRange(SceneLoader.Components(go).Where(type.IsInstanceOfType));
        // A missing index means #0; the regex admits only digits, so no sign reaches int.Parse.
        int n = number.Length == 0 ? 0 : int.Parse(number);
        if (n >= all.Count) return typeName + "#" + n + " does not exist (" + all.Count + " live)";
        found = all[n];
        // An instance that exists but is hidden is still refused, so commands act only on what is
        // on screen.
        if (!found.gameObject.activeInHierarchy) return typeName + "#" + n + " is not active (" + Path(found.gameObject) + ")";
        return null;
    }

    /// <summary>
    /// Strings pass as they are and enums match names case-insensitively. Bools need "true" or
    /// "false" in any case. Other types go through ChangeType with the invariant culture, so "1.5"
    /// reads as 1.5 whatever the machine's locale. Any exception gives false.
    /// </summary>
    static bool Convert(string text, System.Type type, out object value)
    {
        value = null;
        try
        {
            if (type == typeof(string)) value = text;
            else if (type.IsEnum) value = System.Enum.Parse(type, text, true);
            else if (type == typeof(bool)) value = bool.Parse(text);
            else value = System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            return true;
        }
        catch (Exception) { return false; }
    }

    // --- touches ---

    static bool Point(string x, string y, out Vector2 p)
    {
        // The non-short-circuit & makes both parses run, so px and py are always assigned; p is
        // built even on failure, but callers use it only when the result is true.
        bool ok = float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out float px)
            & float.TryParse(y, NumberStyles.Float, CultureInfo.InvariantCulture, out float py);
        p = new Vector2(px, py);
        return ok;
    }

    // A touch at a screen point lands on the game world seen through the main camera (no GUI object).
    static GameObject World() { return Camera.main == null ? null : Camera.main.gameObject; }

    /// <summary>
    /// The touch starts at the first object's screen point and hovers that object; a drag target
    /// only supplies the end point.
    /// </summary>
    string TouchObject(string from, string to)
    {
        string why = FindObject(from, out GameObject a, out Vector2 pa);
        if (why != null) return why;
        Vector2? pb = null;
        if (to != null)
        {
            why = FindObject(to, out GameObject b, out Vector2 p);
            if (why != null) return why;
            pb = p;
        }
        return Touch(pa, pb, a);
    }

    string FindObject(string name, out GameObject go, out Vector2 screen)
    {
        go = null;
        screen = new Vector2(0f, 0f);
        Match m = Regex.Match(name, @"^(\w+)(?:#(\d+))?$");
        if (!m.Success) return "usage: Type[#n]";
        string why = Find(m.Groups[1].Value, m.Groups[2].Value, out Component c);
        if (why != null) return why;
        if (Camera.main == null) return "no camera";
        go = c.gameObject;
        // The object's transform position is projected through the main camera and the depth is
        // dropped.
        Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
        screen = new Vector2(p.x, p.y);
        return null;
    }

    // A touch at a, moved to b in steps if given, then lifted; the hovered object is the touched one.
    string Touch(Vector2 a, Vector2? b, GameObject hovered)
    {
        // A tap takes two frames; a drag adds eight moves, for ten frames in all.
        const int Steps = 8;
        // The hovered object is set before the touch begins and cleared after it ends, so it does
        // not carry into the next command.
        UICamera.hoveredObject = hovered;
        EngineHost.SetTouch(a, TouchPhase.Began);
        EngineHost.Frame();
        Vector2 end = b ?? a;
        if (b.HasValue)
            for (int i = 1; i <= Steps && !Ended; i++)
            {
                // Example: a=(0,0) and b=(80,40) move through (10,5), (20,10) … (80,40); the last
                // move already sits at the end point, where the touch is lifted.
                EngineHost.SetTouch(new Vector2(a.x + (end.x - a.x) * i / Steps, a.y + (end.y - a.y) * i / Steps), TouchPhase.Moved);
                EngineHost.Frame();
            }
        EngineHost.SetTouch(end, TouchPhase.Ended);
        EngineHost.Frame();
        UICamera.hoveredObject = null;
        return null;
    }

    // --- the screen ---

    string Screen()
    {
        StringBuilder sb = new StringBuilder();
        // Only a looping, playing source with a clip counts as music; if several do, the last one
        // met is shown.
        string music = null;
        Camera camera = Camera.main;
        foreach (GameObject go in EngineHost.SceneObjects())
        {
            // Inactive objects are skipped, and with them everything under a hidden window.
            if (!go.activeInHierarchy) continue;
            foreach (Component c in SceneLoader.Components(go))
            {
                // Each component takes only the first branch it matches; newlines in label text
                // are escaped so each label stays on one line.
                if (c is UILabel label && label.enabled) sb.AppendLine(Path(go) + ": " + label.text.Replace("\n", "\\n"));
                else if (c is UIButton button) sb.AppendLine(Path(go) + (button.isEnabled ? " [enabled]" : " [disabled]"));
                else if (c is UISlider slider && slider.enabled) sb.AppendLine(Path(go) + " = " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
                else if (c is SpriteRenderer sprite && sprite.enabled && InView(camera, go, out string point)) sb.AppendLine("sprite " + Path(go) + (sprite.sprite == null ? "" : ": " + sprite.sprite.name) + " @ " + point);
                else if (c is AudioSource source && source.loop && source.isPlaying && source.clip != null) music = source.clip.name;
            }
        }
        // The music line is always printed, as "none" when no source qualifies.
        sb.AppendLine("music: " + (music ?? "none"));
        List<string> sounds = EngineHost.SoundsPlayed;
        // If the list of played sounds has become shorter than the count already shown, counting
        // restarts at zero; e.g. with 5 shown and 2 entries now, both are printed.
        if (m_SoundsShown > sounds.Count) m_SoundsShown = 0;
        if (sounds.Count > m_SoundsShown) sb.AppendLine("sounds: " + string.Join(", ", sounds.Skip(m_SoundsShown)));
        m_SoundsShown = sounds.Count;
        return sb.ToString();
    }

    // The object's screen point through the main camera ("x,y", as tap and drag take it) if it is within the screen.
    static bool InView(Camera camera, GameObject go, out string point)
    {
        // With no camera the point is (-1,-1), which fails the range test, so no sprite is listed.
        Vector3 p = camera == null ? new Vector3(-1f, -1f, 0f) : camera.WorldToScreenPoint(go.transform.position);
        point = (int)Math.Round(p.x) + "," + (int)Math.Round(p.y);
        // In view means x from 0 to 720 and y from 0 to 1280, both inclusive.
        return p.x >= 0f && p.x <= 720f && p.y >= 0f && p.y <= 1280f;
    }

    // Names from the root; a name that several siblings share gets #k.
    static string Path(GameObject go)
    {
        string path = null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            string name = t.gameObject.name;
            // The root gets no index, since it has no parent to compare siblings under.
            if (t.parent != null)
            {
                List<Transform> same = new List<Transform>();
                for (int i = 0; i < t.parent.childCount; i++)
                    if (t.parent.GetChild(i).gameObject.name == name) same.Add(t.parent.GetChild(i));
                // Example: a parent with children Btn, Lb, Btn gives "Btn#0" and "Btn#1" for the
                // two Btns and plain "Lb" for the other.
                if (same.Count > 1) name += "#" + same.IndexOf(t);
            }
            path = path == null ? name : name + "/" + path;
        }
        return path;
    }
}
