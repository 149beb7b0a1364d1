using UnityEngine;

// Runs the game's frames the way the host does.
public static class Game
{
	public static void Frames(int n) { for (int i = 0; i < n; i++) PlayerLoop.Step(1 / 60f); }

	public static void Seconds(float s) { Frames((int)(s * 60) + 1); }

	// Holds a named button for one frame, then lets it go for one frame.
	public static void Press(string button)
	{
		Input.SetButton(button, true);
		Frames(1);
		Input.SetButton(button, false);
		Frames(1);
	}

	// A box collider tagged as the game tags it (a trigger for a zone).
	public static GameObject Box(string tag, Vector3 position, Vector3 size, bool trigger = false)
	{
		GameObject b = new GameObject(tag);
		b.tag = tag;
		b.transform.position = position;
		BoxCollider box = b.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return b;
	}
}
