// Test harness: one game per run, in its own collectible AssemblyLoadContext (fresh statics of Stubs, Game
// and Host), driven through the host's commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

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

        readonly System.Collections.Generic.Dictionary<string, Assembly> m_Loaded = new System.Collections.Generic.Dictionary<string, Assembly>();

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
