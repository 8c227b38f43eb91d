using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GranadeTests
{
	[Fact]
	public void ForwardInputThrowsFurtherThanBackInput()
	{
		Game.Load();
		Game.manager.CancelInvoke();
		Game.Player("1").GetComponentInChildren<ShootScript>().bullets = new LinkedList<string>(new[] { "granade", "granade" });

		Program.Play("20");
		Program.Play("1 Fire1 Vertical1=1");
		float far = Blast().transform.position.z;
		Program.Play("60");
		Program.Play("1 Fire1 Vertical1=-1");
		float near = Blast().transform.position.z;

		Assert.True(far > near + 3F, far + " " + near);
	}

	// Steps frames until a thrown grenade has exploded, and returns its blast.
	static GameObject Blast()
	{
		for(int frame = 0; frame < 200 && Game.Named("Blast(Clone)").Length == 0; frame++)
		{
			Program.Play("1");
		}
		return Game.Named("Blast(Clone)")[0];
	}
}
