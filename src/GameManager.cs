/*
 * Runs a round: spawns two players, then, after an optional tutorial, spawns enemies and pickups
 * on repeating timers, counts score from enemy deaths, and reloads the scene once every player is
 * down. Enemy spawning speeds up every fifth enemy.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public float spawnEnemyTime = 2F;
	public float spawnWeaponTime = 1.4F;
	public GameObject enemy;
	public GameObject bullet;
	public GameObject granade;

	public GameObject player;


	public Material p1mat;
	public Material p2mat;
	public GameObject gameOverText;
	public GameObject gameOverTextBack;

	private GameObject[] players;

	private bool isGameOver;

	public int score;

	public Text scoreText;

	public GameObject tutorial;

	private bool waitingForStart = false;
	private float waitTime = 0;

	private int numSpawnedEnemies;

	/// <summary>
	/// Static, so it survives the reload done by RestartGame; the tutorial shows only on the first
	/// load.
	/// </summary>
	private static bool firstStart = true;

	// Use this for initialization
	void Start () {
		if(firstStart)
		{
			tutorial.SetActive(true);
			waitingForStart = true;
		}
		else
		{
			doStart();
		}

		GameObject p1 = (GameObject)Instantiate(player, new Vector3(0F, 1F, 0F), Quaternion.identity);
		// Set right after Instantiate, before the copy's Start runs, so Movement and ShootScript
		// build their input names from it.
		p1.GetComponent<Movement>().m_PlayerNumber = "1";
		p1.GetComponent<Renderer>().material = p1mat;
		
		GameObject p2 = (GameObject)Instantiate(player, new Vector3(0F, 1F, 2F), Quaternion.identity);
		p2.GetComponent<Movement>().m_PlayerNumber = "2";
		p2.GetComponent<Renderer>().material = p2mat;
		
		
		CameraMove camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraMove>();
		camera.GetTargets();
		
		players = new GameObject[2]{p1, p2};

		UpdateScoreText();

		firstStart = false;

		
	}

	// Update is called once per frame
	void Update () {
		if(isGameOver)
			return ;
		if(waitingForStart)
		{
			waitTime += Time.deltaTime;
			// The tutorial closes after 3 seconds or on any key press, whichever comes first.
			if(waitTime > 3F || Input.anyKeyDown )
			{
				waitingForStart = false;
				doStart();
			}
		}
		else
		{
			if(players == null)
				return;
			if(AllPlayersDead() && ! isGameOver)
			{
				isGameOver = true;
				gameOverText.SetActive(true);
				gameOverTextBack.SetActive(true);
				// Stops both spawn timers before scheduling the reload.
				CancelInvoke();
				Invoke("RestartGame", 3F);
			}
		}
	}

	void doStart()
	{
		tutorial.SetActive(false);

		InvokeRepeating("SpawnEnemy", spawnEnemyTime, spawnEnemyTime);
		InvokeRepeating("SpawnWeapon", spawnWeaponTime, spawnWeaponTime);
	}

	void UpdateScoreText()
	{

		scoreText.text = score + "";
	}

	public void addScore()
	{
		if(isGameOver)
			return ;

		score ++;

		UpdateScoreText();
	}
	
	private void SpawnEnemy()
	{
		numSpawnedEnemies ++;

		// CancelInvoke clears every pending invoke on this component, so both repeats are
		// restarted. Example: starting at 2 s, the fifth spawn sets 1.9 s and the tenth 1.805 s.
		if(numSpawnedEnemies % 5 == 0)
		{
			spawnEnemyTime *= 0.95F;
			CancelInvoke();

			InvokeRepeating("SpawnEnemy", spawnEnemyTime, spawnEnemyTime);
			InvokeRepeating("SpawnWeapon", spawnWeaponTime, spawnWeaponTime);

		}

		// The integer overload of Random.Range excludes its maximum, so z runs from -10 to 9.
		Vector3 pos = new Vector3(10F, 0.64F, Random.Range(-10, 10));
		GameObject enemyObject = (GameObject) Instantiate(enemy);
		enemyObject.transform.position = pos;
	}

	private void SpawnWeapon()
	{
		Vector3 pos = new Vector3(Random.Range(-8.5F, 8.5F), 0.15F, Random.Range(-8.5F, 8.5F));
		GameObject obj;
		// Gives roughly even odds between a bullet pickup and a grenade pickup.
		if(Random.Range(0F, 1F) > 0.5F)
		{
			obj = (GameObject) Instantiate(bullet);
		}
		else
		{
			obj = (GameObject) Instantiate(granade);
		}

		obj.transform.position = pos;
	}

	void RestartGame()
	{
		Application.LoadLevel(Application.loadedLevel);	
	}

	private bool AllPlayersDead()
	{
		// anyAlive is set as soon as a player with Movement enabled is found. The negated result is
		// therefore true only when every player is down.
		bool anyAlive = false;
		for(int i = 0; i < players.Length; i ++)
		{
			if(players[i].GetComponent<Movement>().enabled)
			{
				anyAlive = true;
				break;
			}
		}
		return ! anyAlive;
	}
}
