// Stand-in for UnityEngine.Object, GameObject, Component and MonoBehaviour: an object holds its
// components, and an active MonoBehaviour gets Awake, Start and an Update each frame, called by
// name as the engine does. Each object has its own instance id.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastInstanceID;

		readonly int instanceID = ++lastInstanceID;

		public string name;

		public int GetInstanceID()
		{
			return instanceID;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled
		{
			get { return enabled && gameObject != null && gameObject.activeSelf; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal void Invoke(string method)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (m != null)
				m.Invoke(this, null);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; }

		public GameObject() : this("GameObject")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			var b = c as MonoBehaviour;
			if (b != null)
			{
				b.Invoke("Awake");
				b.Invoke("Start");
				Engine.Add(b);
			}
			return c;
		}
	}
}
