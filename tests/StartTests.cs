using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TwoPlayersSpawnAndTheCameraFollowsThem()
	{
		Game.Load();
		Program.Play("20");
		GameObject p1 = Game.Player("1");
		GameObject p2 = Game.Player("2");
		Assert.Equal("Player1", p1.GetComponent<Renderer>().material.name);
		Assert.Equal("Player2", p2.GetComponent<Renderer>().material.name);
		Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		Vector3 offset = camera.position - (p1.transform.position + p2.transform.position) / 2F;

		Program.Play("50 Vertical1=1");

		Assert.True(p1.transform.position.z > 1.5F);
		Vector3 now = camera.position - (p1.transform.position + p2.transform.position) / 2F;
		Assert.True(Vector3.Distance(offset, now) < 0.01F);
	}
}
