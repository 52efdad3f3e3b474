// Test harness: one game per run, in its own collectible AssemblyLoadContext (fresh statics of Stubs, Game
// and Host), driven through the host's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.Json.Nodes;
using Xunit;

public sealed class GameRun : IDisposable
{
    static readonly string[] s_Own = { "Stubs", "Game", "Host" };

    readonly Context m_Context = new Context();
    readonly object m_Session;
    readonly MethodInfo m_Run;
    readonly PropertyInfo m_Ended;

    public string DataPath { get; }

    // A new game in a new temp data folder, or a restart on the folder of an earlier run.
    public GameRun(string dataPath = null)
    {
        DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(DataPath);
        Type session = m_Context.Load("Host").GetType("HostSession", true);
        m_Session = Activator.CreateInstance(session, DataPath);
        m_Run = session.GetMethod("Run");
        m_Ended = session.GetProperty("Ended");
    }

    public bool Ended { get { return (bool)m_Ended.GetValue(m_Session); } }

    // One host command; returns what it printed.
    public string Do(string command) { return (string)m_Run.Invoke(m_Session, new object[] { command }); }

    // The path of a fresh game: title Start, story Skip, then (wait) two seconds at the forge, where the tutorial
    // pays its first reward and opens its first help window, which (close) is closed.
    public GameRun ToForge(bool wait = true, bool close = false)
    {
        Do("click TitleGUI_Ctrl.Evt_Btn_GameStart");
        Do("click StoryGUI_Ctrl.Evt_Btn_Skip");
        if (wait) Do("wait 2");
        if (close) Do("click TutorialWnd_Ctrl.Evt_Btn_Close");
        return this;
    }

    // A data folder holding an edited save (SaveManager's JSON): a first game takes the path to the forge (wait as
    // above) and quits, which saves; edit then changes the file, as a player far into the game would have it.
    public static string SaveWith(Action<JsonNode> edit, bool wait = true)
    {
        string dir;
        using (GameRun first = new GameRun())
        {
            first.ToForge(wait);
            first.Do("quit");
            dir = first.DataPath;
        }
        string file = Path.Combine(dir, "SWORD_SAVE_DATA.dat");
        JsonNode save = JsonNode.Parse(File.ReadAllText(file));
        edit(save);
        File.WriteAllText(file, save.ToJsonString());
        return dir;
    }

    // Taps the anvil (360 640) at most bound times, stopping once the sword is at the level; each tap's screen.
    public List<string> Taps(int bound, int level = int.MaxValue)
    {
        List<string> screens = new List<string>();
        while (screens.Count < bound && (int)Get("DataManager.Sword_Value.nLevel") < level) screens.Add(Do("tap 360 640"));
        return screens;
    }

    // Taps as above and asserts that the sword reached the level within the bound.
    public List<string> TapToLevel(int level, int bound)
    {
        List<string> screens = Taps(bound, level);
        Assert.Equal(level, (int)Get("DataManager.Sword_Value.nLevel"));
        return screens;
    }

    // How many plays of these clips the stand-in engine has recorded (EngineHost.SoundsPlayed).
    public int Sounds(params string[] clips)
    {
        return ((List<string>)Get("UnityEngine.EngineHost.SoundsPlayed")).FindAll(c => Array.IndexOf(clips, c) >= 0).Count;
    }

    // A static path read by reflection: "DataManager.Point_Data.nGold_Point", "DataManager.Quest_List.m_arrQuestValue[12]".
    public object Get(string path)
    {
        string[] parts = path.Split('.');
        int used = ResolveType(parts, out Type type);
        object value = null;
        bool isStatic = true;
        for (int i = used; i < parts.Length; i++)
        {
            string name = parts[i];
            int index = -1;
            int bracket = name.IndexOf('[');
            if (bracket >= 0)
            {
                index = int.Parse(name.Substring(bracket + 1, name.Length - bracket - 2));
                name = name.Substring(0, bracket);
            }
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            FieldInfo f = type.GetField(name, flags);
            PropertyInfo p = f == null ? type.GetProperty(name, flags) : null;
            if (f == null && p == null) throw new ArgumentException(path + ": " + type.Name + " has no " + name);
            value = f != null ? f.GetValue(isStatic ? null : value) : p.GetValue(isStatic ? null : value);
            if (index >= 0) value = ((System.Collections.IList)value)[index];
            isStatic = false;
            type = value?.GetType();
            if (value == null && i < parts.Length - 1) throw new NullReferenceException(path + ": " + name + " is null");
        }
        return value;
    }

    // A static method of the game or a stand-in, for a test's own set-up (e.g. the store that pays).
    public object Call(string typeAndMethod, params object[] args)
    {
        string[] parts = typeAndMethod.Split('.');
        int used = ResolveType(parts, out Type type);
        if (used != parts.Length - 1) throw new ArgumentException(typeAndMethod + ": expected Type.Method");
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == parts[used] && m.GetParameters().Length == args.Length);
        if (method == null) throw new ArgumentException(typeAndMethod + ": no static method taking " + args.Length + " argument(s)");
        ParameterInfo[] ps = method.GetParameters();
        object[] converted = new object[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            Type pt = ps[i].ParameterType;
            converted[i] = args[i] == null || pt.IsInstanceOfType(args[i]) ? args[i]
                : pt.IsEnum ? System.Enum.Parse(pt, args[i].ToString(), true)
                : Convert.ChangeType(args[i], pt);
        }
        try { return method.Invoke(null, converted); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    // The longest leading name that is a type of the game, the stand-ins or the host (nested types too).
    int ResolveType(string[] parts, out Type type)
    {
        for (int n = parts.Length; n > 0; n--)
        {
            string name = string.Join(".", parts.Take(n));
            foreach (string assembly in s_Own)
            {
                Assembly a = m_Context.Load(assembly);
                type = a.GetType(name);
                for (int nested = n - 1; type == null && nested > 0; nested--)
                {
                    Type outer = a.GetType(string.Join(".", parts.Take(nested)));
                    if (outer != null) type = a.GetType(outer.FullName + "+" + string.Join("+", parts.Skip(nested).Take(n - nested)));
                }
                if (type != null) return n;
            }
        }
        throw new ArgumentException(string.Join(".", parts) + ": no type");
    }

    public void Dispose() { m_Context.Unload(); }

    class Context : AssemblyLoadContext
    {
        public Context() : base(isCollectible: true) { }

        readonly Dictionary<string, Assembly> m_Loaded = new Dictionary<string, Assembly>();

        public Assembly Load(string name) { return Load(new AssemblyName(name)); }

        protected override Assembly Load(AssemblyName name)
        {
            if (!s_Own.Contains(name.Name)) return null;
            if (!m_Loaded.TryGetValue(name.Name, out Assembly a))
                m_Loaded[name.Name] = a = LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
            return a;
        }
    }
}
