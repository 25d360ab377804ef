using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and cleared prefs.</summary>
public abstract class SceneTest
{
	protected SceneTest() { Host.Reset(); }

	/// <summary>
	/// Gives the component's unset public object fields fresh objects, as a scene would hold them:
	/// a GameObject (with an AudioSource, an Animation and a Rigidbody), a component on a new
	/// object, a placeholder asset, a skin with 31 custom styles; arrays get arrayLength of them.
	/// </summary>
	public static T Fill<T>(T component, int arrayLength = 8) where T : Component
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(component) != null) continue;
			if (f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.GetElementType()))
			{
				Array a = Array.CreateInstance(f.FieldType.GetElementType(), arrayLength);
				for (int i = 0; i < arrayLength; i++) a.SetValue(Fresh(f.FieldType.GetElementType(), f.Name + i), i);
				f.SetValue(component, a);
			}
			else if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
				f.SetValue(component, Fresh(f.FieldType, f.Name));
		}
		return component;
	}

	public static object Fresh(Type type, string name)
	{
		if (type == typeof(GameObject))
		{
			GameObject go = new GameObject(name);
			go.AddComponent<AudioSource>();
			go.AddComponent<Animation>();
			go.AddComponent<Rigidbody>();
			return go;
		}
		if (type == typeof(Transform))
			return new GameObject(name).transform;
		if (typeof(Component).IsAssignableFrom(type))
			return Add(new GameObject(name), type);
		if (type == typeof(GUISkin))
		{
			GUISkin skin = new GUISkin { name = name, customStyles = new GUIStyle[31] };
			for (int i = 0; i < 31; i++) skin.customStyles[i] = new GUIStyle { name = "style" + i };
			return skin;
		}
		UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(type);
		o.name = name;
		return o;
	}

	/// <summary>The jeep of a level: CanControlScript with its Buttons (GUITextures Acc, Reverse, Brake, Pause), an AudioSource and a Rigidbody.</summary>
	public static CanControlScript Jeep()
	{
		GameObject jeep = new GameObject("Jeep");
		jeep.AddComponent<AudioSource>();
		jeep.AddComponent<Rigidbody>();
		CanControlScript car = jeep.AddComponent<CanControlScript>();
		car.Buttons = new GameObject("Buttons");
		foreach (string b in new[] { "Acc", "Reverse", "Brake", "Pause" })
			Add(new GameObject(b), typeof(GUITexture)).transform.parent = car.Buttons.transform;
		return Fill(car);
	}

	/// <summary>Runs the frames and gives what the scripts' exceptions wrote to standard error meanwhile.</summary>
	public static string Errors(Action play)
	{
		TextWriter before = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		try { play(); } finally { Console.SetError(before); }
		return errors.ToString();
	}

	public static Component Add(GameObject go, Type type)
	{
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
	}
}
