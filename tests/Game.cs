using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scene on the stand-in engine and plays input lines as the example reads them.
static class Game
{
	public static GameManager manager => GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();

	public static void Load(bool firstStart = false, bool spawning = false)
	{
		typeof(GameManager).GetField("firstStart", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, firstStart);
		Engine.Load(Scene.Build);
		Program.Play("1");
		if(!spawning)
		{
			manager.CancelInvoke();
		}
	}

	public static GameObject Player(string number) => GameObject.FindGameObjectsWithTag("Player").Single(p => p.GetComponent<Movement>().m_PlayerNumber == number);

	public static void Ammo(string number, params string[] ammo) => Player(number).GetComponentInChildren<ShootScript>().bullets = new LinkedList<string>(ammo);

	// An enemy spawned as GameManager.SpawnEnemy does, at the given place.
	public static GameObject Enemy(float x, float z)
	{
		GameObject enemy = (GameObject)Object.Instantiate(manager.enemy);
		enemy.transform.position = new Vector3(x, 0.5F, z);
		return enemy;
	}

	public static GameObject[] Named(string name) => Engine.Objects.Where(o => o.name == name).ToArray();

	// Steps frames until a thrown grenade has exploded, and returns its blast.
	public static GameObject Blast()
	{
		for(int frame = 0; frame < 200 && Named("Blast(Clone)").Length == 0; frame++)
		{
			Program.Play("1");
		}
		return Named("Blast(Clone)").Single();
	}
}
