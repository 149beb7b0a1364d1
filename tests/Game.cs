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

	// The camera, the ground (top at y = 0) and one player standing at the origin.
	public static GameObject Alone()
	{
		Scene.NewCam();
		Scene.NewGround(new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
		return Scene.NewPlayer("P", new Vector3(0, 0.95f, 0));
	}

	// After the perk draw, pins the players' perks to ones that change nothing the tests look at
	// (Extra XP, Long Vision, Laser Gun, Bullseye, Fatman); their life is full after.
	public static void PinPerks(params GameObject[] players)
	{
		Frames(2);
		foreach (GameObject p in players) p.GetComponent<Perks_Player>().Perk_List = new int[] { 2, 4, 7, 8, 9 };
		Frames(8);
	}
}
