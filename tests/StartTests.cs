/*
 * Tests for the start and end of a session: the first-load tutorial, enemy spawning, player setup,
 * the camera following the players, and game over followed by a level reload. Some tests pass
 * firstStart and spawning flags to Game.Load to turn those features on.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheTutorialShowsOnTheFirstLoadUntilThreeSecondsOrAKey()
	{
		Game.Load(firstStart: true, spawning: true);
		Assert.True(Game.manager.tutorial.activeSelf);
		// The tutorial hides after 160 steps with no input, and no enemies may appear while it is
		// shown.
		Program.Play("160");
		Assert.False(Game.manager.tutorial.activeSelf);
		Assert.Empty(Game.Named("Enemy(Clone)"));

		Game.Load(firstStart: true, spawning: true);
		// Pressing Fire2 dismisses the tutorial after only 5 steps.
		Program.Play("5 Fire2");
		Assert.False(Game.manager.tutorial.activeSelf);

		// Reloading the level directly is not a first start, so the tutorial stays hidden and
		// enemies spawn within 100 steps.
		Application.LoadLevel(0);
		Program.Play("2");
		Assert.False(Game.manager.tutorial.activeSelf);
		Program.Play("100");
		Assert.NotEmpty(Game.Named("Enemy(Clone)"));
	}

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
		// The camera offset is measured from the midpoint between the two players.
		Vector3 offset = camera.position - (p1.transform.position + p2.transform.position) / 2F;

		Program.Play("50 Vertical1=1");

		Assert.True(p1.transform.position.z > 1.5F);
		Vector3 now = camera.position - (p1.transform.position + p2.transform.position) / 2F;
		// After player 1 drives forward, the offset from the new midpoint must stay within 0.01,
		// so the camera moves with the pair.
		Assert.True(Vector3.Distance(offset, now) < 0.01F);
	}

	[Fact]
	public void BothOrbsDownEndsTheGameAndTheLevelLoadsAgain()
	{
		Game.Load(spawning: true);
		GameManager manager = Game.manager;
		// The score is raised once so that the reset to "0" after the reload can be seen.
		manager.addScore();
		Game.Player("1").GetComponent<PlayerScript>().ShowHit(100);
		Game.Player("2").GetComponent<PlayerScript>().ShowHit(100);

		Program.Play("1");
		Assert.True(manager.gameOverText.activeSelf && manager.gameOverTextBack.activeSelf);
		Program.Play("145");
		Assert.Empty(Game.Named("Enemy(Clone)"));
		Program.Play("10");

		// A different GameManager instance shows that the level was reloaded, with the tutorial
		// and game-over text hidden.
		Assert.NotSame(manager, Game.manager);
		Assert.False(Game.manager.tutorial.activeSelf || Game.manager.gameOverText.activeSelf);
		Assert.Equal("0", Game.manager.scoreText.text);
	}
}
