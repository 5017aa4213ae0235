// Stands in for the game's prefabs and scene objects: a blank object (no size) carrying the component, with blank children for its serialized references.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Placeholders
	{
		static List<Type> _types;

		// Every component type of the game and of the engine stand-in.
		static List<Type> Types => _types ??= new[] { typeof(Brirerix.App).Assembly, typeof(Component).Assembly }
			.SelectMany(a => a.GetTypes())
			.Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
			.ToList();

		/// <summary>Registers a prefab builder under each component type's full name (a prefab entry of a bundle holds that name).
		/// An entry may add lines "<field path> <component type>": the blank child of that serialized GameObject field
		/// (a path of field names from the root, "BtnMusik/ProtoSelected") carries that component and is kept inactive, as a
		/// prototype; such an entry is registered under its text.</summary>
		public static void Register()
		{
			foreach (Type t in Types) UnityEngine.Host.RegisterPrefab(t.FullName, go => Fill(go, t));
			// A map object's art carries its collider mesh; its placeholder carries a unit box at its origin instead, so taps reach it.
			foreach (Type t in Types.Where(typeof(Brirerix.animations.view.IAnimationComponent).IsAssignableFrom))
				UnityEngine.Host.RegisterPrefab(t.FullName, go => { Fill(go, t); go.AddComponent<BoxCollider>(); });
			// A Spine skeleton's placeholder takes its animations from the Spine JSON of its data asset, "<prefab name>_SkeletonData.json" in its bundle.
			UnityEngine.Host.RegisterPrefab(typeof(Spine.Unity.SkeletonGraphic).FullName, go =>
			{
				var s = (Spine.Unity.SkeletonGraphic)Fill(go, typeof(Spine.Unity.SkeletonGraphic));
				string json = System.IO.Directory.GetFiles("asset_bundles", go.name + "_SkeletonData.json", System.IO.SearchOption.AllDirectories).FirstOrDefault();
				if (json != null) s.skeletonDataAsset = new Spine.Unity.SkeletonDataAsset { name = go.name + "_SkeletonData", skeletonJSON = new TextAsset(System.IO.File.ReadAllText(json)) };
			});
		}

		/// <summary>Adds the component to the object and fills its serialized Component and GameObject fields with blank children.</summary>
		public static Component Fill(GameObject go, Type type) => Fill(go, type, new HashSet<Type>());

		static Component Fill(GameObject go, Type type, HashSet<Type> path)
		{
			if (!(go.transform is RectTransform)) go.AddComponent(typeof(RectTransform));
			((RectTransform)go.transform).sizeDelta = Vector2.zero;
			if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
			Component c = go.GetComponent(type) ?? go.AddComponent(type);
			if (c == null) return null;
			// A map object's view is hit by taps: in the game its prefab carries a mesh to collide (MeshToCollide).
			if (c is Brirerix.animations.view.IAnimationComponent) go.AddComponent<BoxCollider>();
			path.Add(type);
			for (Type t = type; t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
					// Unity never leaves a serialized string, array or list null.
					if (f.GetValue(c) == null && (f.FieldType == typeof(string) || f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
						f.SetValue(c, f.FieldType == typeof(string) ? "" : f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
					if (f.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(f.FieldType) || f.GetValue(c) is UnityEngine.Object o && o) continue;
					Type want = Concrete(f.FieldType);
					if (want == null || path.Contains(want)) continue;
					// A field of a game component type that the object itself carries points at it (a list row's own button).
					if (want.Assembly != typeof(Component).Assembly && go.GetComponent(want) is Component own) { f.SetValue(c, own); continue; }
					var child = new GameObject(f.Name, typeof(RectTransform));
					child.transform.SetParent(go.transform, false);
					f.SetValue(c, want == typeof(GameObject) ? child : (object)Fill(child, want, path));
				}
			path.Remove(type);
			return c;
		}

		// The type itself, or for an abstract one the first component type that derives from it.
		static Type Concrete(Type t) => t == typeof(GameObject) || !t.IsAbstract ? t : Types.FirstOrDefault(t.IsAssignableFrom);
	}
}
