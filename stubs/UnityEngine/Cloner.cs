// Stand-in for the Unity engine: what Object.Instantiate does. Copies a GameObject's hierarchy with its
// components; fields that point at parts of the original point at the copy's parts; other references stay.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, which copies an asset's serialized data, an object that is neither a
	/// GameObject nor a component is cloned member by member, so it shares its arrays and lists
	/// with the original.
	/// </summary>
	internal static class Cloner
	{
		internal static Object Clone(Object original)
		{
			GameObject source = original is GameObject g ? g : (original as Component)?.gameObject;
			if (source == null) return (Object)original.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			if (copy.activeInHierarchy) EngineHost.AwakeTree(copy);
			return map[original];
		}

		// The copy is a scene root placed where the original is.
		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent == null)
			{
				copy.transform.position = source.transform.position;
				copy.transform.rotation = source.transform.rotation;
				copy.transform.localScale = source.transform.localScale;
			}
			else
			{
				copy.transform.parent = parent;
				copy.transform.localPosition = source.transform.localPosition;
				copy.transform.localScale = source.transform.localScale;
				copy.transform.rotation = source.transform.rotation;
			}
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.m_GameObject = copy;
				copy.m_Components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.m_Children) CopyTree(child.gameObject, copy.transform, map);
			copy.SetActiveSilently(source.active);
			return copy;
		}

		// Every instance field the component's own classes declare (the engine's base classes keep theirs).
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Unity copies only serialized fields; this also copies private and non-serialized
			// fields, so a clone keeps runtime state that Unity would reset.
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly || t.Namespace != "UnityEngine") f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Unity copies serializable plain classes by value; here such an object stays shared
			// between the original and the copy.
			return value;
		}
	}
}
