using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	public int startingHealth = 100;
	public int currentHealth;
	public float sinkSpeed = 2.5f;
	public int scoreValue = 10;

	private SphereCollider sphereCollider;
	private bool isDead;                                                // Whether or not the enemy is dead.
	private bool isSinking;                                             // Whether the enemy has started sinking through the floor.
	private float sinkVal = 6;
	private EnemyScript m_mainScript;
	private GameManager manager;


	/// <summary>
	/// Runs on Instantiate, so every spawned enemy needs an object tagged "Manager" with a
	/// GameManager already in the scene.
	/// </summary>
	void Awake()
	{
		m_mainScript = GetComponent<EnemyScript>();
		sphereCollider = GetComponent<SphereCollider>();
		currentHealth = startingHealth;
		manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();

	}
	// Update is called once per frame
	void Update () {
		if(isSinking)
		{
			// sinkVal starts at 6 and drops by 2.5 per second. Over the two seconds before
			// destruction, the speed along Vector3.up goes from 6 to 1.
			sinkVal -= sinkSpeed * Time.deltaTime;
			transform.Translate(Vector3.up * sinkVal * Time.deltaTime);
		}
		// Falling below y -10 also counts as a death and scores. The isDead check stops Death from
		// repeating while the enemy keeps falling.
		if(transform.position.y < -10 && !isDead)
		{
			Death();
		}
	}

	public void TakeDamage(int amount, Vector3 hitPoint)
	{
		// Hits after death are ignored, so each enemy adds to the score at most once.
		if(isDead)
		{
			return ;
		}

		m_mainScript.showIsHit(hitPoint);
		// Health before this hit's damage, divided by 100. At 60 health the enemy shrinks to 0.6
		// of its current size.
		m_mainScript.updateToHealth(currentHealth / 100F);
		currentHealth -= amount;

		if(currentHealth <= 0)
		{
			Death();
		}
	}



	private void Death ()
	{
		// The enemy is dead.
		isDead = true;
		
		// Turn the collider into a trigger so shots can pass through it.
		sphereCollider.isTrigger = true;

		StartSinking ();

		manager.addScore();
		
		GetComponent <AudioSource> ().Play();
	}


	private void StartSinking ()
	{
		// Find the rigidbody component and make it kinematic (since we use Translate to sink the enemy).
		GetComponent <Rigidbody> ().isKinematic = true;
		
		// The enemy should now sink.
		isSinking = true;
		
		// Destroy the enemy after 2 seconds.
		Destroy (gameObject, 2f);
	}

}
