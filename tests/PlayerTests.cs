/*
 * Tests for the two player orbs, driven through Program.Play scripts whose text starts with a
 * count and may name inputs held, such as Horizontal1=1 or Fire2. Each test calls Game.Load first
 * and then checks state on the same objects: transforms, ShootScript ammo queues, HUD images,
 * PlayerScript health and GameManager texts. The tests cover turning, driving, ammo pickup, firing
 * and reviving.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void VerticalDrivesAlongTheFacingAndHorizontalTurns()
	{
		Game.Load();
		Transform p1 = Game.Player("1").transform;
		Transform p2 = Game.Player("2").transform;
		Program.Play("20");
		// Player 2's position is recorded so the test can show later that input for player 1
		// leaves player 2 unmoved.
		Vector3 p2Start = p2.position;

		Program.Play("50 Horizontal1=1");
		// Holding Horizontal1 for a script count of 50 must turn player 1 to a yaw between 22 and
		// 23.5 degrees.
		Assert.InRange(p1.rotation.eulerAngles.y, 22F, 23.5F);
		Vector3 start = p1.position;
		Program.Play("50 Vertical1=1");
		Vector3 moved = p1.position - start;
		Assert.InRange(moved.magnitude, 1.9F, 2.05F);
		// The displacement must point along the new forward vector, so driving follows the facing
		// after the turn.
		Assert.True(Vector3.Distance(moved.normalized, p1.forward) < 0.001F);
		Assert.Equal(p2Start, p2.position);

		p1.rotation = Quaternion.Euler(10F, 30F, 5F);
		Program.Play("1");
		// Euler angles come back in the range 0 to 360, so a sum of zero means both pitch and roll
		// were reset to zero while yaw stays 30.
		Assert.Equal(0F, p1.rotation.eulerAngles.x + p1.rotation.eulerAngles.z, 3);
		Assert.Equal(30F, p1.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void APickupJoinsTheEndOfTheQueueAndTheHud()
	{
		Game.Load();
		Game.Ammo("1", "bullet");
		GameObject pickup = (GameObject)Object.Instantiate(Game.manager.granade);
		pickup.transform.position = Game.Player("1").transform.position;

		Program.Play("1");

		Assert.Equal(new[] { "bullet", "granade" }, Game.Player("1").GetComponentInChildren<ShootScript>().bullets);
		// Sorting by name puts the slots in a fixed order, so the first two must match the queue
		// and any slots after them must be disabled.
		Image[] slots = GameObject.FindGameObjectsWithTag("PlayerAmmo1").Select(o => o.GetComponent<Image>()).OrderBy(i => i.name).ToArray();
		Assert.Equal(new[] { "Bullet1", "Granade1" }, slots.Take(2).Select(i => i.sprite.name));
		Assert.DoesNotContain(slots.Skip(2), i => i.enabled);

		// Game.Ammo with no names gives player 2 an empty queue.
		Game.Ammo("2");
		Game.Player("2").transform.position = pickup.transform.position;
		Program.Play("1");
		Assert.Empty(Game.Player("2").GetComponentInChildren<ShootScript>().bullets);
		Program.Play("30");
		// A destroyed Unity object converts to false, so the pickup must be gone after 30 more
		// steps.
		Assert.False(pickup);
	}

	[Fact]
	public void FireShootsTheOldestAmmoAndAShotKillsAnEnemyAhead()
	{
		Game.Load();
		Game.Ammo("2", "bullet", "granade");
		Program.Play("20");
		GameObject enemy = Game.Enemy(0F, 6F);

		Program.Play("1 Fire2");
		// Fire2 spends the oldest entry, "bullet", and makes exactly one Shot(Clone).
		Assert.Single(Game.Named("Shot(Clone)"));
		Assert.Equal(new[] { "granade" }, Game.Player("2").GetComponentInChildren<ShootScript>().bullets);
		Program.Play("50");
		// The enemy is placed ahead of player 2, so the shot must reach it and take its health to
		// zero or below, scoring 1.
		Assert.True(enemy.GetComponent<EnemyHealth>().currentHealth <= 0);
		Assert.Equal("1", Game.manager.scoreText.text);

		Game.Ammo("2");
		Program.Play("1 Fire2");
		// By this point the earlier shot has also gone, so neither projectile kind may exist after
		// firing with an empty queue.
		Assert.Empty(Game.Named("Shot(Clone)").Concat(Game.Named("GranadeShot(Clone)")));
	}

	[Fact]
	public void ADownedOrbIsRevivedByTheOtherOrbsTouch()
	{
		Game.Load();
		GameObject p1 = Game.Player("1");
		PlayerScript health = p1.GetComponent<PlayerScript>();

		health.ShowHit(150);
		// A hit of 150 leaves health at 0, not at a negative value.
		Assert.Equal(0, health.currentHealth);
		Assert.Equal("Death", p1.GetComponent<Renderer>().material.name);
		Assert.False(p1.GetComponent<Movement>().enabled || p1.GetComponentInChildren<ShootScript>().enabled);

		// Player 2 is placed 0.5 units along z from the downed orb, close enough to touch it.
		Game.Player("2").transform.position = p1.transform.position + new Vector3(0F, 0F, 0.5F);
		Program.Play("1");
		Assert.False(Game.manager.gameOverText.activeSelf);
		// The revived orb comes back with 1 health, its own material, and movement and shooting
		// turned on again.
		Assert.Equal(1, health.currentHealth);
		Assert.Equal("Player1", p1.GetComponent<Renderer>().material.name);
		Assert.True(p1.GetComponent<Movement>().enabled && p1.GetComponentInChildren<ShootScript>().enabled);
	}
}
