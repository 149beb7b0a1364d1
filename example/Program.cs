/*
 * Runs a text-driven simulation. Each input line lists held axes and buttons, optionally with
 * "=value", plus an optional "*N" repeat count. The line fixes the stub Input for N steps of 1/60
 * s each. After those steps, one state line is written. The player loop is reset before the scene
 * is built, and the running frame total carries across lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

// The host: builds the scene, then runs frames from typed input, one line of held buttons and axes per step,
// e.g. "UP_DOWN=1 RUN_BUTTON *30" (held for 30 frames); prints the player's state after each line.
public static class Program
{
	public static readonly string[] Axes = { "LEFT_RIGHT", "UP_DOWN", "CAMERA_AXIS", "CAMERA_AXIS_UP", "CAMERA_LEFT", "CAMERA_RIGHT", "INV_PLUS", "INV_MINUS" };
	public static readonly string[] Buttons = { "RUN_BUTTON", "COMBAT_AIM", "COMBAT_SHOT", "COMBAT_TOGGLE", "USE", "INV_DROP", "RELOAD" };

	public static void Main()
	{
		Run(Console.In, Console.Out);
	}

	public static void Run(TextReader input, TextWriter output)
	{
		PlayerLoop.Reset();
		Scene scene = Scene.Build();
		int frame = 0;
		string line;
		while ((line = input.ReadLine()) != null)
		{
			Dictionary<string, float> held = new Dictionary<string, float>();
			int frames = 1;
			foreach (string word in line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int n;
				// "*30" sets the count to 30. "*0", "*-2" or "*x" fail this test, fall through to
				// the name check and are reported as unknown.
				if (word.StartsWith("*") && int.TryParse(word.Substring(1), out n) && n > 0) { frames = n; continue; }
				string[] parts = word.Split('=');
				float value = 1;
				// A bare name gives 1, and "UP_DOWN=-0.5" gives -0.5. An unknown name, a second
				// "=", or an unparsable value is rejected. A repeated name keeps its last value.
				bool known = Array.IndexOf(Axes, parts[0]) >= 0 || Array.IndexOf(Buttons, parts[0]) >= 0;
				if (!known || parts.Length > 2 || (parts.Length == 2 && !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)))
				{
					output.WriteLine("unknown input: " + word);
					continue;
				}
				held[parts[0]] = value;
			}
			float v;
			// Every axis and button is reset on each line, so anything not listed is released. A
			// button is held for any nonzero value, so "USE=0" releases it.
			foreach (string a in Axes) Input.SetAxis(a, held.TryGetValue(a, out v) ? v : 0);
			foreach (string b in Buttons) Input.SetButton(b, held.TryGetValue(b, out v) && v != 0);
			// The input stays fixed for all frames of the line.
			for (int i = 0; i < frames; i++) PlayerLoop.Step(1 / 60f);
			frame += frames;
			output.WriteLine(State(scene, frame));
		}
	}

	// One line: frame, position, life, combat mode and aim, the held item with its ammo, the slots, the dummy's life.
	public static string State(Scene scene, int frame)
	{
		GameObject p = scene.Player;
		Player_Status status = p.GetComponent<Player_Status>();
		Inventory inventory = p.GetComponent<Inventory>();
		string slots = "";
		for (int i = 0; i < inventory.Itens.Length; i++)
			slots += (i > 0 ? " " : "") + (i == inventory.Current_Item ? ">" : "") + Item(inventory.Itens[i]);
		return "frame " + frame + " pos " + p.transform.position + " hp " + status.Hit_Point
			+ " combat " + (status.Combate_Mode ? "on" : "off") + " aim " + (status.Aiming ? "on" : "off")
			+ " held " + Item(p.GetComponent<Aim_Behavior>().Current_Hold_Item)
			+ " slots [" + slots + "] dummy hp " + scene.Dummy.GetComponent<Player_Status>().Hit_Point;
	}

	static string Item(GameObject item)
	{
		if (item == null) return "-";
		Item_PickUp id = item.GetComponent<Item_PickUp>();
		// The object's own name is used when there is no Item_PickUp or its ITEM_NAME is empty.
		string name = id != null && id.ITEM_NAME != "" ? id.ITEM_NAME : item.name;
		// Only the first of gun, extinguisher or ammo found adds its Ammo count.
		if (item.GetComponent<Gun_Behavior>() != null) return name + ":" + item.GetComponent<Gun_Behavior>().Ammo;
		if (item.GetComponent<Extintor_Behavior>() != null) return name + ":" + item.GetComponent<Extintor_Behavior>().Ammo;
		if (item.GetComponent<Ammo_Behavior>() != null) return name + ":" + item.GetComponent<Ammo_Behavior>().Ammo;
		return name;
	}
}
