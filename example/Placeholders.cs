using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// What the scene's art would be: blank sprites and textures, silent clips, and plain sound, image and animation
// components. A builder sets the references that the game's logic reads; Fill gives the art fields still empty
// a blank placeholder.
public static class Placeholders {
	static readonly Texture2D blank = new Texture2D (8, 8);

	public static Sprite Sprite (string name) {
		Sprite sprite = UnityEngine.Sprite.Create (blank, new Rect (0, 0, 8, 8), new Vector2 (0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	public static GameObject Object (string name, Transform parent, params Type[] components) {
		GameObject go = new GameObject (name, components);
		go.transform.SetParent (parent, false);
		return go;
	}

	public static GameObject[] Objects (string name, Transform parent, int count) {
		GameObject[] objects = new GameObject[count];
		for (int i = 0; i < count; i++)
			objects[i] = Object (name + " " + i, parent);
		return objects;
	}

	public static void Fill (Component component) {
		foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			object value = field.GetValue (component);
			Type type = field.FieldType;
			if (type.IsArray && typeof (UnityEngine.Object).IsAssignableFrom (type.GetElementType ()) && ((Array)value == null || ((Array)value).Length == 0)) {
				Array array = Array.CreateInstance (type.GetElementType (), 32);
				for (int i = 0; i < array.Length; i++)
					array.SetValue (Blank (type.GetElementType (), field.Name + " " + i), i);
				field.SetValue (component, array);
			} else if (typeof (UnityEngine.Object).IsAssignableFrom (type) && (UnityEngine.Object)value == null) {
				field.SetValue (component, Blank (type, field.Name));
			}
		}
	}

	static UnityEngine.Object Blank (Type type, string name) {
		if (type == typeof (Sprite))
			return Sprite (name);
		if (type == typeof (Texture2D) || type == typeof (Texture))
			return blank;
		if (type == typeof (AudioClip))
			return new AudioClip { name = name };
		if (type == typeof (AnimationClip))
			return new AnimationClip { name = name };
		// Each placeholder stands under a holder of its own, as scripts may switch a referenced object's parent.
		if (type == typeof (AudioSource) || type == typeof (Image) || type == typeof (Button) || type == typeof (Text) || type == typeof (Animator) || type == typeof (SpriteRenderer))
			return Object (name, new GameObject (name + " (holder)").transform, type).GetComponent (type);
		return null;
	}
}
