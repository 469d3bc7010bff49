// Stand-in for the Unity engine's (4.x) objects and components that the scripts call, not the
// engine: no physics, rendering or sound, only the state that the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return o != null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		// As in the engine, only active objects are found.
		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Calls the method after that many seconds of scaled time.
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
	}

	public class Transform : Component
	{
		public Vector3 position, localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion rotation { get { return Quaternion.Euler(localEulerAngles); } }
		public Vector3 forward { get { return Direction(0, 0, 1); } }
		public Vector3 right { get { return Direction(1, 0, 0); } }

		public void Translate(float x, float y, float z) { position = position + Direction(x, y, z); }
		public void Rotate(float x, float y, float z) { localEulerAngles = localEulerAngles + new Vector3(x, y, z); }

		// A vector in the object's own space turned by its euler angles: about z, then x, then y.
		Vector3 Direction(float x, float y, float z)
		{
			double ax = localEulerAngles.x * Math.PI / 180, ay = localEulerAngles.y * Math.PI / 180, az = localEulerAngles.z * Math.PI / 180;
			double x1 = x * Math.Cos(az) - y * Math.Sin(az), y1 = x * Math.Sin(az) + y * Math.Cos(az);
			double y2 = y1 * Math.Cos(ax) - z * Math.Sin(ax), z2 = y1 * Math.Sin(ax) + z * Math.Cos(ax);
			return new Vector3((float)(x1 * Math.Cos(ay) + z2 * Math.Sin(ay)), (float)y2, (float)(z2 * Math.Cos(ay) - x1 * Math.Sin(ay)));
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;

		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	// VelocityChange, the one mode that the scripts use, adds the force to the velocity.
	public enum ForceMode { VelocityChange }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent(typeof(Camera)) as Camera; } }
	}

	public class Light : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("sound: " + clip.name + " at " + volumeScale); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
