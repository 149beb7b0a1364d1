// Stand-in for Unity's engine: components that only record the state the game sets and reads back, and the engine's static services.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public float volume = 1;
		public AudioClip clip;
		/// <summary>
		/// Play only raises isPlaying, which stays up until Stop; in Unity a source that is not
		/// looping stops on its own when its clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Plays until Stop(); with loop off it also ends startLifetime seconds of frame time after it played or its loop was turned off.
	public class ParticleSystem : Component
	{
		double end = double.MinValue;
		bool _loop = true;
		public float startLifetime = 5;
		public bool isPlaying { get { return PlayerLoop.now + 1e-6 < end; } }
		public bool loop
		{
			get { return _loop; }
			set { if (isPlaying && value != _loop) end = value ? double.MaxValue : PlayerLoop.now + startLifetime; _loop = value; }
		}
		public void Play() { end = _loop ? double.MaxValue : PlayerLoop.now + startLifetime; }
		public void Stop() { end = double.MinValue; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public float range = 10;
		public float spotAngle = 30;
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in PlayerLoop.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return c;
				}
				return null;
			}
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string n) { Color c; return colors.TryGetValue(n, out c) ? c : Color.white; }
		public void SetColor(string n, Color c) { colors[n] = c; }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 GetTextureOffset(string n) { Vector2 v; offsets.TryGetValue(n, out v); return v; }
		public void SetTextureOffset(string n, Vector2 v) { offsets[n] = v; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		[NonSerialized] bool ownMaterial;

		// The renderer's own material: a shared one is copied on first use, as each renderer's instance.
		public Material material
		{
			get
			{
				if (!ownMaterial) { _material = _material == null ? new Material() : new Material(_material); ownMaterial = true; }
				return _material;
			}
			set { _material = value; ownMaterial = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position)
		{
			// An index past the end grows the list here, where Unity keeps positionCount and
			// reports the index as out of bounds.
			if (index >= positions.Length) Array.Resize(ref positions, index + 1);
			positions[index] = position;
		}
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Cloth : Component
	{
		public CapsuleCollider[] capsuleColliders = new CapsuleCollider[0];
	}

	public class Sprite : Object { }

	public class Canvas : Behaviour { }

	public class AsyncOperation : YieldInstruction { }

	public static class Resources
	{
		/// <summary>
		/// Nothing is unloaded in this stub, unlike Unity, which frees the assets no longer
		/// referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
		public static bool lockCursor;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws nothing in this stub; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public enum KeyCode
	{
		None, F1, F2, F4, F5, F6, F7, F12,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6,
		JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13,
		JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
	}

	// Named axes, buttons and keys, set by the host; a "down" lasts the first frame after a press.
	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		internal static void Reset()
		{
			axes.Clear(); buttons.Clear(); buttonsDown.Clear(); keys.Clear(); keysDown.Clear();
			mousePosition = Vector3.zero;
		}

		internal static void EndFrame() { buttonsDown.Clear(); keysDown.Clear(); }

		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetButton(string name, bool held) { Set(buttons, buttonsDown, name, held); }
		public static void SetKey(KeyCode key, bool held) { Set(keys, keysDown, key, held); }

		static void Set<T>(HashSet<T> held, HashSet<T> down, T name, bool value)
		{
			if (value && held.Add(name)) down.Add(name);
			if (!value) held.Remove(name);
		}

		public static float GetAxis(string name) { float v; axes.TryGetValue(name, out v); return v; }
		/// <summary>
		/// Returns the same value as GetAxis here, where Unity smooths GetAxis but not GetAxisRaw.
		/// </summary>
		public static float GetAxisRaw(string name) { return GetAxis(name); }
		public static bool GetButton(string name) { return buttons.Contains(name); }
		public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool anyKeyDown { get { return buttonsDown.Count > 0 || keysDown.Count > 0; } }
	}

	public struct NetworkPlayer
	{
		public string ipAddress
		{
			get
			{
				try
				{
					foreach (System.Net.IPAddress a in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
						if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(a)) return a.ToString();
				}
				catch (System.Net.Sockets.SocketException) { }
				return "127.0.0.1";
			}
		}
	}

	// The legacy networking class: only this machine's own player address.
	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}
}
