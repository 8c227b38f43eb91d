// The engine's part: builds the game's scene on the stand-in engine, as the editor would load it.
// Art is blank: materials and sprites are named objects only.
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Objects made through Engine.Prefab stay out of the scene and serve only as templates for
	/// Instantiate; the rest become scene roots. Engine.Load clears the roots and calls this again
	/// on every reload, so it must build everything from nothing.
	/// </summary>
	public static void Build()
	{
		// The floor spans x and z from -12 to 12. Physics.Step holds up only non-trigger bodies
		// inside it.
		Engine.floorHalfSize = 12F;

		GameObject blast = Engine.Prefab("Blast");
		blast.AddComponent<EffectScript>();
		blast.AddComponent<ParticleSystem>();

		GameObject shot = Body("Shot", 0.2F, true);
		shot.AddComponent<Projectile>();

		// Unlike the shot, the grenade has a Rigidbody, so it falls. Because it is a trigger, the
		// floor does not stop it.
		GameObject granadeShot = Body("GranadeShot", 0.3F, true);
		granadeShot.AddComponent<Rigidbody>();
		granadeShot.AddComponent<ProjectileGranade>().blastEffectPrefab = blast;

		GameObject player = Body("Player", 1F, false);
		player.tag = "Player";
		// AddForce divides by mass, so a force of 10 for one frame adds 10 × 0.02 / 5 = 0.04 to
		// the player's speed. That is a fifth of what an enemy of mass 1 gets.
		player.AddComponent<Rigidbody>().mass = 5F;
		player.AddComponent<Movement>();
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		playerScript.deathMaterial = new Material("Death");
		playerScript.healparticles = Child(player, "Heal").AddComponent<ParticleSystem>();
		GameObject gun = Child(player, "Gun");
		ShootScript shoot = gun.AddComponent<ShootScript>();
		shoot.timeBetweenBullets = 0.3F;
		// This points inside the player prefab, so Instantiate repoints each copy's gun at its own
		// player. The bullet and grenade prefabs lie outside it and stay shared.
		shoot.player = player;
		shoot.bulletPrefab = shot;
		shoot.granadePrefab = granadeShot;
		shoot.bulletSprite1 = new Sprite("Bullet1");
		shoot.granadeSprite1 = new Sprite("Granade1");
		shoot.bulletSprite2 = new Sprite("Bullet2");
		shoot.granadeSprite2 = new Sprite("Granade2");
		// Both sounds sit on the gun, so GetComponent<AudioSource> there would only ever return
		// the first.
		shoot.shootClip = gun.AddComponent<AudioSource>();
		shoot.granadeClip = gun.AddComponent<AudioSource>();
		gun.AddComponent<ParticleSystem>();
		gun.AddComponent<Light>();

		GameObject enemy = Body("Enemy", 1F, false);
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<EnemyScript>();
		enemy.AddComponent<EnemyHealth>();

		GameManager manager = new GameObject("Manager") { tag = "Manager" }.AddComponent<GameManager>();
		manager.enemy = enemy;
		manager.bullet = Pickup("Bullet", "bullet");
		manager.granade = Pickup("Granade", "granade");
		manager.player = player;
		manager.p1mat = new Material("Player1");
		manager.p2mat = new Material("Player2");
		manager.scoreText = new GameObject("Score").AddComponent<Text>();
		// Hidden objects are skipped by FindGameObjectsWithTag and by the screen print until
		// something activates them.
		manager.tutorial = Hidden("Tutorial");
		manager.gameOverText = Hidden("GameOver");
		manager.gameOverTextBack = Hidden("GameOverBack");

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0F, 10F, -8F);
		camera.AddComponent<CameraMove>();

		// The HUD: ammo slots of each player, named so that they sort in order.
		for(int n = 1; n <= 2; n++)
		{
			for(int i = 0; i < 6; i++)
			{
				// Makes twelve images, named "Ammo1 0" to "Ammo2 5" and tagged "PlayerAmmo1" or
				// "PlayerAmmo2".
				new GameObject("Ammo" + n + " " + i) { tag = "PlayerAmmo" + n }.AddComponent<Image>();
			}
		}
	}

	// A prefab with a sphere collider and a Renderer of its own material.
	static GameObject Body(string name, float size, bool trigger)
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.transform.localScale = Vector3.one * size;
		prefab.AddComponent<SphereCollider>().isTrigger = trigger;
		// Each body's material carries the prefab's name, which is what the screen print shows
		// after "material".
		prefab.AddComponent<Renderer>().material = new Material(name);
		return prefab;
	}

	static GameObject Pickup(string name, string type)
	{
		GameObject pickup = Body(name, 0.6F, true);
		pickup.AddComponent<BulletScript>().type = type;
		return pickup;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Hidden(string name)
	{
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}
}
