// The engine's part: loads the scene, feeds the keys of each line of standard input, prints the screen.
// A line is `FRAMES [NAME[=VALUE]]...`: each NAME is held at VALUE (1 if none) for FRAMES frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Loads the scene once, then plays each input line and prints one screen for it, until
	/// ReadLine returns null at the end of input.
	/// </summary>
	public static void Main()
	{
		Engine.Load(Scene.Build);
		for(string line = Console.ReadLine(); line != null; line = Console.ReadLine())
		{
			Play(line);
			PrintScreen();
		}
	}

	public static void Play(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank or all-space line steps no frames, yet Main still prints a screen for it.
		if(words.Length == 0)
		{
			return;
		}
		Dictionary<string, float> keys = new Dictionary<string, float>();
		for(int i = 1; i < words.Length; i++)
		{
			string[] nameValue = words[i].Split('=');
			// A bare NAME gets 1 and "Vertical1=-1" gets -1. A name given twice keeps its last
			// value, and a value that is not a number throws.
			keys[nameValue[0]] = nameValue.Length > 1 ? float.Parse(nameValue[1], CultureInfo.InvariantCulture) : 1F;
		}
		// Input counts a name as pressed only on a frame where it was not held the frame before.
		// So "3 Fire1" presses Fire1 on the first frame and holds it through all three. A count of
		// zero or less steps nothing.
		for(int frame = int.Parse(words[0]); frame > 0; frame--)
		{
			Input.SetKeys(keys);
			Engine.Step();
		}
		// Clearing after each line makes a name that appears in two lines in a row a fresh press
		// at the start of the second.
		Input.SetKeys(new Dictionary<string, float>());
	}

	static void PrintScreen()
	{
		Console.WriteLine("time " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
		foreach(GameObject obj in Engine.Objects)
		{
			if(!obj.activeInHierarchy)
			{
				continue;
			}
			string line = "  " + obj.name + " " + obj.transform.position + " facing " + obj.transform.rotation.eulerAngles.y.ToString("F0", CultureInfo.InvariantCulture) + " scale " + obj.transform.localScale;
			Renderer renderer = obj.GetComponent<Renderer>();
			Text text = obj.GetComponent<Text>();
			Image image = obj.GetComponent<Image>();
			if(renderer)
			{
				line += " material " + renderer.material.name;
			}
			if(text)
			{
				line += " text \"" + text.text + "\"";
			}
			if(image && image.enabled)
			{
				line += " sprite " + (image.sprite ? image.sprite.name : "none");
			}
			Console.WriteLine(line);
		}
	}
}
