// Stand-in for the Unity engine: loading a scene. Unity builds a scene from its scene file: the objects,
// their components and every inspector field, then wakes them. No scene file is written here: the scene is
// built by reflection from a root component, and what the scene file would hold besides (array lengths,
// prefabs, extra components, tags, parents, places) comes from a short table the host passes in.
//
// Table keys: "Type.field", "Type.field[i]" (one element), "*.field" (that field in any type), "Type" (every
// object holding that game type), "Type.f1 f2 f3" (several fields alike). Values: ops separated by ';':
//   len N          array length                 prefab       an object outside the scene
//   add T1 T2      more components on it        child T      a child object named T with a T
//   tag X          the object's tag             on F         the component sits on field F's object (F = this: its own)
//   under P        parent: field P of the same component, a game type's scene object, or Type.field
//   pos X Y [DX DY]  local place (element i adds i * (DX, DY))
//   shared NAME    the scene's one object of that name     none    left empty
//   own            (type) each field of this type gets its own object, not the scene's one
//   name N         (type) the name of the scene's object of this type
//   inactive       (type) the scene's object of this type is saved inactive
//   anim C         the object's Animator (added if missing) has default clip C
//   rot X Y Z      local rotation (Euler angles)
//   radius R       the object's CircleCollider2D has radius R
//   sprite W H X Y the art its SpriteRenderer shows is W x H, centred at local (X, Y) (a circle added later fits it)
// Animation clips: key "clip NAME", value "len SECONDS; at T Method; at T Method ..." (events in time order).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class SceneLoader
	{
		class Spec
		{
			public int len;
			public bool prefab, own, none, inactive;
			public string tag, on, under, shared, name, anim;
			public List<Type> add = new List<Type>(), child = new List<Type>();
			public Vector3? pos, rot;
			public Vector3 step;
			public float radius;
			public Bounds? sprite;
		}

		static Dictionary<string, Spec> s_Table;
		static Dictionary<string, Type> s_Types;
		static Dictionary<Type, Component> s_Singletons;
		static Dictionary<string, GameObject> s_Shared;
		static Dictionary<(Component, string), object> s_Values;
		static List<GameObject> s_Roots;
		static Assembly s_Game;

		// Builds the scene with one object holding T as its first root, then wakes it as a loaded scene does.
		public static T Load<T>(IDictionary<string, string> table) where T : Component
		{
			s_Game = typeof(T).Assembly;
			s_Types = new Dictionary<string, Type>();
			foreach (Assembly a in new[] { typeof(GameObject).Assembly, s_Game })
				foreach (Type t in a.GetTypes())
					if (typeof(Component).IsAssignableFrom(t) && !t.IsNested) s_Types[t.Name] = t;
			s_Table = new Dictionary<string, Spec>();
			Animator.s_Clips = new Dictionary<string, Animator.Clip>();
			foreach (KeyValuePair<string, string> row in table)
			{
				if (row.Key.StartsWith("clip ")) { Animator.s_Clips[row.Key.Substring(5)] = ParseClip(row.Key, row.Value); continue; }
				// "Type.f1 f2 f3" gives the same ops to several fields of a type.
				string[] keys = row.Key.Split(' ');
				string type = keys[0].Contains(".") ? keys[0].Substring(0, keys[0].IndexOf('.') + 1) : "";
				Spec spec = Parse(row.Key, row.Value);
				for (int i = 0; i < keys.Length; i++) s_Table[i == 0 ? keys[0] : type + keys[i]] = spec;
			}
			foreach (string key in s_Table.Keys)
			{
				string[] parts = key.Split('[')[0].Split('.');
				if (parts[0] == "*") continue;
				if (!s_Types.TryGetValue(parts[0], out Type kt) || (parts.Length > 1 && kt.GetField(parts[1]) == null))
					throw new ArgumentException("scene table: no " + key);
			}
			s_Singletons = new Dictionary<Type, Component>();
			s_Shared = new Dictionary<string, GameObject>();
			s_Values = new Dictionary<(Component, string), object>();
			s_Roots = new List<GameObject>();

			T root = (T)Singleton(typeof(T));
			foreach (GameObject go in s_Roots) go.SetActive(true);
			foreach (KeyValuePair<Type, Component> one in s_Singletons) if (TypeSpec(one.Key).inactive) one.Value.gameObject.SetActive(false);
			s_Table = null;
			s_Singletons = null;
			s_Shared = null;
			s_Values = null;
			s_Roots = null;
			return root;
		}

		static Spec Parse(string key, string value)
		{
			Spec s = new Spec();
			foreach (string op in value.Split(';'))
			{
				string[] w = op.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				switch (w[0])
				{
					case "len": s.len = int.Parse(w[1]); break;
					case "prefab": s.prefab = true; break;
					case "own": s.own = true; break;
					case "inactive": s.inactive = true; break;
					case "none": s.none = true; break;
					case "tag": s.tag = w[1]; break;
					case "on": s.on = w[1]; break;
					case "under": s.under = w[1]; break;
					case "shared": s.shared = w[1]; break;
					case "name": s.name = w[1]; break;
					case "anim": s.anim = w[1]; break;
					case "rot": s.rot = new Vector3(Num(w[1]), Num(w[2]), Num(w[3])); break;
					case "radius": s.radius = Num(w[1]); break;
					case "sprite":
						s.sprite = new Bounds(new Vector3(Num(w[3]) - Num(w[1]) / 2f, Num(w[4]) - Num(w[2]) / 2f, 0f), new Vector3(Num(w[3]) + Num(w[1]) / 2f, Num(w[4]) + Num(w[2]) / 2f, 0f));
						break;
					case "add": for (int i = 1; i < w.Length; i++) s.add.Add(TypeNamed(w[i], key)); break;
					case "child": for (int i = 1; i < w.Length; i++) s.child.Add(TypeNamed(w[i], key)); break;
					case "pos":
						s.pos = new Vector3(Num(w[1]), Num(w[2]), 0f);
						if (w.Length > 4) s.step = new Vector3(Num(w[3]), Num(w[4]), 0f);
						break;
					default: throw new ArgumentException("scene table " + key + ": unknown op " + w[0]);
				}
			}
			return s;
		}

		static Animator.Clip ParseClip(string key, string value)
		{
			Animator.Clip clip = new Animator.Clip();
			foreach (string op in value.Split(';'))
			{
				string[] w = op.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 2 && w[0] == "len") clip.length = Num(w[1]);
				else if (w.Length == 3 && w[0] == "at") clip.events.Add(new KeyValuePair<float, string>(Num(w[1]), w[2]));
				else throw new ArgumentException("scene table " + key + ": unknown op " + op.Trim());
			}
			return clip;
		}

		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static Type TypeNamed(string name, string key)
		{
			if (s_Types.TryGetValue(name, out Type t)) return t;
			throw new ArgumentException("scene table " + key + ": no component type " + name);
		}

		static Spec Find(string key) { return s_Table.TryGetValue(key, out Spec s) ? s : null; }

		static Spec FieldSpec(Type owner, string field, int index)
		{
			return Find(owner.Name + "." + field + "[" + index + "]") ?? Find(owner.Name + "." + field) ?? Find("*." + field) ?? new Spec();
		}

		static Spec TypeSpec(Type type) { return Find(type.Name) ?? new Spec(); }

		static bool IsGameType(Type t) { return t.Assembly == s_Game && typeof(MonoBehaviour).IsAssignableFrom(t); }

		// The scene's one object of a game type, made (inactive until the scene is complete) on first need.
		static Component Singleton(Type type)
		{
			if (s_Singletons.TryGetValue(type, out Component c)) return c;
			Spec ts = TypeSpec(type);
			GameObject go = new GameObject(ts.name ?? type.Name);
			go.SetActive(false);
			s_Roots.Add(go);
			Dress(go, ts);
			c = go.AddComponent(type);
			s_Singletons[type] = c;
			if (ts.under != null) go.transform.parent = Parent(c, ts.under, 0).transform;
			Fill(c);
			return c;
		}

		static GameObject Shared(string name, Spec s)
		{
			if (s_Shared.TryGetValue(name, out GameObject go)) return go;
			go = new GameObject(name);
			go.SetActive(false);
			s_Roots.Add(go);
			s_Shared[name] = go;
			Dress(go, s);
			return go;
		}

		// Every public instance field of the game's own classes, as the inspector shows them.
		static void Fill(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.DeclaringType.Assembly == s_Game) Value(c, f);
		}

		static object Value(Component owner, FieldInfo f)
		{
			if (s_Values.TryGetValue((owner, f.Name), out object done)) return done;
			object value = null;
			Type ft = f.FieldType;
			if (ft.IsArray && Fillable(ft.GetElementType()))
			{
				Array array = Array.CreateInstance(ft.GetElementType(), FieldSpec(owner.GetType(), f.Name, 0).len);
				s_Values[(owner, f.Name)] = array;
				for (int i = 0; i < array.Length; i++) array.SetValue(Make(owner, f, ft.GetElementType(), i, f.Name + "[" + i + "]"), i);
				value = array;
			}
			else if (Fillable(ft))
			{
				value = Make(owner, f, ft, 0, f.Name);
			}
			else return null;
			s_Values[(owner, f.Name)] = value;
			f.SetValue(owner, value);
			return value;
		}

		static bool Fillable(Type t) { return typeof(Object).IsAssignableFrom(t); }

		static Object Make(Component owner, FieldInfo f, Type t, int index, string name)
		{
			Spec s = FieldSpec(owner.GetType(), f.Name, index);
			if (s.none) return null;

			// Assets (materials, textures, ...): a blank one named after the field.
			if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
			{
				Object asset = (Object)Activator.CreateInstance(t, true);
				asset.name = name;
				return asset;
			}

			bool gameType = IsGameType(t);
			if (gameType && !s.prefab && !f.FieldType.IsArray && !TypeSpec(t).own) return Singleton(t);

			GameObject go;
			if (s.shared != null) go = Shared(s.shared, s);
			else if (s.on == "this") go = owner.gameObject;
			else if (s.on != null) go = ObjectOf(Other(owner, s.on, index));
			else
			{
				if (s.prefab) go = EngineHost.CreatePrefab(name);
				else
				{
					go = new GameObject(name);
					go.transform.parent = Parent(owner, s.under, index).transform;
				}
				if (s.pos.HasValue) go.transform.localPosition = new Vector3(s.pos.Value.x + s.step.x * index, s.pos.Value.y + s.step.y * index, 0f);
				if (s.rot.HasValue) go.transform.eulerAngles = s.rot.Value;
				Dress(go, s);
			}
			if (t == typeof(GameObject)) return go;

			Component c = FindComponent(go, t);
			if (c == null)
			{
				if (gameType) Dress(go, TypeSpec(t));
				c = go.AddComponent(t);
				if (gameType) Fill(c);
			}
			return c;
		}

		static void Dress(GameObject go, Spec s)
		{
			if (s.tag != null) go.tag = s.tag;
			foreach (Type t in s.child)
			{
				GameObject kid = new GameObject(t.Name);
				kid.transform.parent = go.transform;
				kid.AddComponent(t);
			}
			foreach (Type t in s.add)
				if (FindComponent(go, t) == null)
				{
					if (IsGameType(t)) Dress(go, TypeSpec(t));
					Component c = go.AddComponent(t);
					if (IsGameType(t)) Fill(c);
				}
			if (s.anim != null) (go.GetComponent<Animator>() ?? go.AddComponent<Animator>()).m_Default = s.anim;
			if (s.radius > 0) go.GetComponent<CircleCollider2D>().radius = s.radius;
			if (s.sprite.HasValue) go.GetComponent<SpriteRenderer>().m_SpriteBounds = s.sprite;
		}

		static Component FindComponent(GameObject go, Type t)
		{
			foreach (Component c in go.m_Components)
				if (t.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}

		// Field name of the same component (element-wise for arrays), a game type's scene object, or Type.field.
		static GameObject Parent(Component owner, string under, int index)
		{
			if (under == null) return owner.gameObject;
			if (!s_Types.ContainsKey(under.Split('.')[0]) && owner.GetType().GetField(under) == null)
				throw new ArgumentException("scene table: no parent " + under + " for " + owner.GetType().Name);
			int dot = under.IndexOf('.');
			if (dot > 0) return ObjectOf(Other(Singleton(s_Types[under.Substring(0, dot)]), under.Substring(dot + 1), index));
			if (owner.GetType().GetField(under) != null) return ObjectOf(Other(owner, under, index));
			return Singleton(s_Types[under]).gameObject;
		}

		static object Other(Component owner, string field, int index)
		{
			FieldInfo f = owner.GetType().GetField(field);
			if (f == null) throw new ArgumentException("scene table: " + owner.GetType().Name + " has no field " + field);
			object value = Value(owner, f);
			return value is Array a ? a.GetValue(Math.Min(index, a.Length - 1)) : value;
		}

		// For the host, which reads the scene back: every component on the object, in order.
		public static List<Component> Components(GameObject go) { return go.m_Components.FindAll(c => !c.m_Destroyed); }

		static GameObject ObjectOf(object o) { return o is GameObject go ? go : ((Component)o).gameObject; }
	}
}
