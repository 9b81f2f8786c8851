// Stand-in for the game engine's scripting API (UnityEngine), which can't be had here: only the
// objects and components that the actions, the example and the tests use. Nothing is drawn or run.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine holds; converts to false when missing (null).
	/// </summary>
	public class Object
	{
		public string name;

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}
	}

	/// <summary>
	/// A scene object holding components in the order they were added.
	/// </summary>
	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T)
					found.Add((T)component);
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
	}
}
