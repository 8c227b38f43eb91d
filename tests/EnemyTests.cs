/*
 * xUnit tests that load the example's scene, place or spawn enemies, and step frames through
 * Program.Play. They then check where enemies go, how hits change them and how the score counts
 * their deaths. Game.Load without spawning cancels the manager's invokes, so only the enemies a
 * test makes exist.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void EnemiesComeAtXTenEverySpawnTimeAndFasterAfterTheFifth()
	{
		Game.Load(spawning: true);
		// Setting the prefab's speed stops every later clone, since Instantiate copies the field.
		Game.manager.enemy.GetComponent<EnemyScript>().m_Speed = 0F;
		// With the frame Game.Load played, 99 more bring the time to 2.00 s with no enemy yet; the
		// next frame brings the first.
		Program.Play("99");
		Assert.Empty(Game.Named("Enemy(Clone)"));
		Program.Play("1");
		Assert.Equal(10F, Game.Named("Enemy(Clone)").Single().transform.position.x);
		Program.Play("400");
		Assert.Equal(5, Game.Named("Enemy(Clone)").Length);
		Assert.Equal(1.9F, Game.manager.spawnEnemyTime, 4);
		Program.Play("95");
		Assert.Equal(6, Game.Named("Enemy(Clone)").Length);
		Assert.All(Game.Named("Enemy(Clone)"), e => Assert.Equal(10F, e.transform.position.x));
	}

	[Fact]
	public void EnemiesChaseTheNearestStandingOrbAtCappedSpeedAndHurtItOnTouch()
	{
		Game.Load();
		GameObject p1 = Game.Player("1");
		GameObject p2 = Game.Player("2");
		p1.transform.position = new Vector3(-11F, 0.5F, -8F);
		p2.transform.position = new Vector3(-11F, 0.5F, 8F);
		Rigidbody chaser = Game.Enemy(11F, -8F).GetComponent<Rigidbody>();

		Program.Play("200");
		Assert.Equal(6F, chaser.velocity.magnitude, 3);
		Assert.Equal(0F, chaser.velocity.z, 3);

		// At x -10.1 this enemy is 0.9 from p2, under the 0.5 + 0.5 sum of their radii, so the
		// next frame finds them touching.
		Game.Enemy(-10.1F, 8F);
		PlayerScript health = p2.GetComponent<PlayerScript>();
		Program.Play("1");
		int touched = health.currentHealth;
		Program.Play("1");
		Assert.Equal(touched - 3, health.currentHealth);

		p1.GetComponent<PlayerScript>().ShowHit(100);
		Program.Play("20");
		Assert.True(chaser.velocity.z > 0F);
	}

	[Fact]
	public void HitsShrinkAndSlowAnEnemyAndItsDeathScoresOnce()
	{
		Game.Load();
		GameObject enemy = Game.Enemy(6F, 0F);
		EnemyHealth health = enemy.GetComponent<EnemyHealth>();
		Program.Play("1");

		health.TakeDamage(40, enemy.transform.position - new Vector3(0.5F, 0F, 0F));
		Assert.True(enemy.GetComponent<Rigidbody>().velocity.x > 0F);
		health.TakeDamage(40, enemy.transform.position);
		Assert.Equal(0.6F, enemy.transform.localScale.x, 4);
		Assert.Equal(1.96F, enemy.GetComponent<EnemyScript>().m_Speed, 4);

		health.TakeDamage(40, enemy.transform.position);
		Assert.True(enemy.GetComponent<SphereCollider>().isTrigger);
		float y = enemy.transform.position.y;
		Program.Play("10");
		Assert.True(enemy.transform.position.y > y);
		health.TakeDamage(40, enemy.transform.position);
		Assert.Equal("1", Game.manager.scoreText.text);
		Program.Play("90");
		Assert.False(enemy);

		// x 20 lies outside the ±12 floor, so this enemy falls. The test expects the score to
		// reach 2 within 120 frames.
		Game.Enemy(20F, 0F);
		Program.Play("120");
		Assert.Equal("2", Game.manager.scoreText.text);
	}
}
