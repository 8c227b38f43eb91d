using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scene on the stand-in engine and plays input lines as the example reads them.
static class Game
{
	public static GameManager manager;

	public static void Load(bool firstStart = false)
	{
		typeof(GameManager).GetField("firstStart", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, firstStart);
		Engine.Load(Scene.Build);
		Program.Play("1");
		manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
	}

	public static GameObject Player(string number) => GameObject.FindGameObjectsWithTag("Player").Single(p => p.GetComponent<Movement>().m_PlayerNumber == number);

	public static GameObject[] Named(string name) => Engine.Objects.Where(o => o.name == name).ToArray();
}
