/*
 * xUnit tests that give player 1 grenades and throw them with Fire1 while Vertical1 is held
 * forward or back. They check where the blast lands, whom it hurts and that it goes away.
 */
using UnityEngine;
using Xunit;

public class GranadeTests
{
	[Fact]
	public void ForwardInputThrowsFurtherThanBackInput()
	{
		Game.Load();
		Game.Ammo("1", "granade", "granade");
		Program.Play("20");

		// The keys were cleared after the frames before, so Fire1 counts as a press on this frame.
		Program.Play("1 Fire1 Vertical1=1");
		float far = Game.Blast().transform.position.z;
		Program.Play("60");
		Program.Play("1 Fire1 Vertical1=-1");
		float near = Game.Blast().transform.position.z;

		Assert.True(far > near + 3F, far + " " + near);
	}

	[Fact]
	public void AGranadeDamagesByDistancePushesPlayersAndItsBlastGoes()
	{
		Game.Load();
		Game.Ammo("1", "granade");
		Program.Play("20");
		GameObject near = Game.Enemy(0.9F, 0.7F);
		GameObject far = Game.Enemy(-1.8F, 0.7F);
		near.GetComponent<EnemyScript>().m_Speed = far.GetComponent<EnemyScript>().m_Speed = 0F;

		Program.Play("1 Fire1 Vertical1=-1");
		GameObject blast = Game.Blast();

		int nearHealth = near.GetComponent<EnemyHealth>().currentHealth;
		int farHealth = far.GetComponent<EnemyHealth>().currentHealth;
		Assert.True(nearHealth < farHealth && farHealth < 100, nearHealth + " " + farHealth);
		Assert.True(Game.Player("1").GetComponent<Rigidbody>().velocity.z < 0F);
		Program.Play("40");
		// The blast still exists 40 frames after it appears and is gone 15 frames later.
		Assert.True(blast);
		Program.Play("15");
		Assert.False(blast);
	}
}
