/*
 * Tracks a player's health, shows it as size, and switches the player between down and active.
 * While two players touch, each one's Update heals the other by one point per frame, so a teammate
 * can revive a downed player. Enemies deal damage through ShowHit, and pickups add ammo through
 * addBonus.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public int startingHealth = 100;
	public int currentHealth;
	private bool isDead;
	private ShootScript shootScript;


	public Color clr;
	private Vector3 startScale;

	private bool playerTouch = false;
	private GameObject playerTouching;

	public Material deathMaterial;
	private Material normalMaterial;

	public ParticleSystem healparticles;

	// Use this for initialization
	void Start () {
		shootScript = GetComponentInChildren<ShootScript>();
		currentHealth = startingHealth;
		startScale = transform.localScale;
		normalMaterial = GetComponent<Renderer>().material;
	}

	// Update is called once per frame
	void Update () {
		if(playerTouch)
		{
			// A downed player still runs this Update, so it keeps healing its partner.
			playerTouching.GetComponent<PlayerScript>().AddHealth();
		}

	}
		// slow add to player orbs health


		public void AddHealth()
		{
		// The cap is the literal 100, not startingHealth.
		if(currentHealth < 100)
		{
			currentHealth ++;
			refreshHealth();
			healparticles.Play();
		}
		}


	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.GetComponent<Movement>())
		{
			print("collision");
			playerTouch = true;
			playerTouching = collision.gameObject;
		}
	}

	
	void OnCollisionExit(Collision collision)
	{
		if(collision.gameObject == playerTouching)
		{
			playerTouch = false;
			playerTouching = null;
		}
	}

	public void ShowHit(int dmg)
	{		
		currentHealth -= dmg;

		if(currentHealth < 0)
		{
			currentHealth = 0;
		}
		refreshHealth();
	}

	private void refreshHealth()
	{
		// Health is shown as scale, kept within 40 to 100 percent of the start size: 20 of 100
		// gives 0.2, drawn at 0.4.
		float h = Mathf.Clamp((float)currentHealth / startingHealth, 0.4F, 1F);
		
		transform.localScale = startScale * h;
		
		if(currentHealth <= 0 && ! isDead)
		{
			Death();
		}
		// Any health above zero revives a downed player, restoring its material, movement and
		// shooting.
		if(currentHealth > 0 && isDead)
		{
			GetComponent<Renderer>().material = normalMaterial;
			isDead = false;
			GetComponent<Movement>().enabled = true;
			GetComponentInChildren<ShootScript>().enabled = true;
		}
	}

	private void Death()
	{
		GetComponent<Renderer>().material = deathMaterial;
		isDead = true;
		GetComponent<Movement>().enabled = false;
		GetComponentInChildren<ShootScript>().enabled = false;
	}

	public void addBonus(string type)
	{
		shootScript.AddBullet(type);
	}
}
