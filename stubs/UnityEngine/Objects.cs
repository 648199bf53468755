// A stand-in for Unity's objects and components, not Unity: no physics and no drawing.
// What the engine would feed the scripts the host sets; what the scripts set stays readable.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class GameObject : Object
	{
		public string tag;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform => (Transform)GetComponent(typeof(Transform));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
	}

	public class MonoBehaviour : Component
	{
		List<(IEnumerator routine, float wait)> routines = new List<(IEnumerator, float)>();

		// Runs the coroutine to its first yield now; RunCoroutines resumes it when its wait is over.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
		}

		// Host side: a frame of deltaTime game seconds has passed; resumes the coroutines that are due.
		public void RunCoroutines(float deltaTime)
		{
			var waiting = routines;
			routines = new List<(IEnumerator, float)>();
			foreach (var (routine, wait) in waiting)
				if (wait <= deltaTime)
					StartCoroutine(routine);
				else
					routines.Add((routine, wait - deltaTime));
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 localEulerAngles;

		public void Rotate(float x, float y, float z)
		{
			// The % operator keeps the sign, so angles here can be negative; Unity's
			// localEulerAngles lie between 0 and 360.
			localEulerAngles = new Vector3((localEulerAngles.x + x) % 360, (localEulerAngles.y + y) % 360, (localEulerAngles.z + z) % 360);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public Vector3 velocity;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioSource : Component
	{
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) =>
			screenPosition.x >= pixelInset.x && screenPosition.x <= pixelInset.x + pixelInset.width &&
			screenPosition.y >= pixelInset.y && screenPosition.y <= pixelInset.y + pixelInset.height;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float rpm, steerAngle, radius, motorTorque, brakeTorque;
	}
}
