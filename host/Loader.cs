// The host's loader: makes objects with their components and fills their public fields as a Unity
// scene or prefab holds them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Loader
{
	// Types whose fields get a child object carrying one of them.
	static readonly Type[] carried = { typeof(UIWidget), typeof(Renderer), typeof(ParticleSystem), typeof(AudioSource), typeof(TextMesh),
		typeof(UIInput), typeof(UIScrollView), typeof(UIAtlas), typeof(Collider) };

	public static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	// Fills every empty public field of c: an array or list with an empty one, a GameObject with a new child named after the
	// field, a widget, renderer, particle system, audio source… with a child carrying one, an art
	// asset with a blank placeholder, and a field of a scene component's type with what scene gives
	// (the k-th field of one type gets the k-th such component; scene is null for prefabs).
	public static void Fill(Component c, Func<Type, int, Component> scene)
	{
		Dictionary<Type, int> seen = new Dictionary<Type, int>();
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.DeclaringType.Assembly == typeof(GameObject).Assembly) continue;
			Type t = f.FieldType;
			object v = f.GetValue(c);
			if (v != null && !(v is UnityEngine.Object && (UnityEngine.Object)v == null)) continue;
			if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			else if (t == typeof(GameObject)) f.SetValue(c, Make(f.Name, c.transform));
			else if (Array.Exists(carried, x => x.IsAssignableFrom(t))) f.SetValue(c, Make(f.Name, c.transform, t).GetComponent(t));
			else if (t == typeof(Sprite) || t == typeof(Material) || t == typeof(TextAsset))
			{
				UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(t);
				blank.name = f.Name;
				f.SetValue(c, blank);
			}
			else if (typeof(Component).IsAssignableFrom(t) && scene != null)
			{
				int k;
				seen.TryGetValue(t, out k);
				seen[t] = k + 1;
				f.SetValue(c, scene(t, k));
			}
		}
	}
}
