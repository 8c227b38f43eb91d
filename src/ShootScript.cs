/*
 * Holds a player's ammo as a queue of "bullet" and "granade" entries, fires the head of the queue
 * on the player's fire button, and mirrors the queue in UI icons. Pickups append through
 * AddBullet. The player number comes from the Movement on the linked player, so it must be set
 * before Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShootScript : MonoBehaviour {
	public float timeBetweenBullets;
	public int damagePerShot = 20;
	public float range = 100f;

	private float timer;

	private ParticleSystem gunParticles;
	private Light gunLight;

	private float effectsDisplayTime = 0.2f;

	public int startBullets = 4;

	public Image[] bulletsImages;

	public LinkedList<string> bullets;

	public Sprite bulletSprite1;
	public Sprite granadeSprite1;


	public Sprite bulletSprite2;
	public Sprite granadeSprite2;

	public GameObject bulletPrefab;
	public GameObject granadePrefab;

	public GameObject player;

	private string fireinputaxis;
	private string playerNum;

	public AudioSource shootClip;
	public AudioSource granadeClip;


	void Awake ()
	{
		gunParticles = GetComponent<ParticleSystem>();
		gunLight = GetComponent<Light>();
		bullets = new LinkedList<string>();
		// The starting queue is random, with each slot a grenade or a bullet at even odds.
		for(int i = 0; i < startBullets; i ++)
		{
			if(Random.Range(0F, 1F) > 0.5)
			{
				bullets.AddLast("granade");
			}
			else
			{
				bullets.AddLast("bullet");
			}
		}
	}

	void Start()
	{
		playerNum = player.GetComponent<Movement>().m_PlayerNumber;
		fireinputaxis = ("Fire" + playerNum);
		print (fireinputaxis);

		GameObject[] objs = GameObject.FindGameObjectsWithTag("PlayerAmmo" + playerNum);

		bulletsImages = new Image[objs.Length];
		for(int i = 0; i < objs.Length; i ++)
		{
			bulletsImages[i] = objs[objs.Length - i - 1].GetComponent<Image>();
		}


		// Sorting by name sets icon order regardless of the reversed copy above; slot 0 shows the
		// next shot.
		System.Array.Sort(bulletsImages, delegate(Image image1, Image image2) {
			return image1.name.CompareTo(image2.name);
		});

		// Player 2 swaps in its own sprite set, so later icon updates use it.
		if(playerNum == "2")
		{
			bulletSprite1 = bulletSprite2;
			granadeSprite1 = granadeSprite2;
		}

		UpdateBullets();
	}


	void Update ()
	{
		timer += Time.deltaTime;

		// Fires only on the frame the button is pressed, and only once the cooldown has passed.
		if(Input.GetButtonDown (fireinputaxis) && timer >= timeBetweenBullets)
		{
			Shoot ();
		}
		
		// The gun light goes off after a fifth of the cooldown, e.g. 0.1 s when timeBetweenBullets
		// is 0.5.
		if(timer >= timeBetweenBullets * effectsDisplayTime)
		{
			DisableEffects ();
		}
	}

	public void DisableEffects()
	{
		gunLight.enabled = false;
	}

	
	void Shoot()
	{
		// With no ammo, nothing fires and the timer keeps running.
		if(bullets.Count <= 0)
		{
			return ;
		}
		timer = 0f;

		string type = bullets.First.Value;
		bullets.RemoveFirst();
		UpdateBullets();

		// Any type other than "bullet" is thrown as a grenade.
		if(type == "bullet")
		{
			shootBullet();
		}
		else
		{
			throwGranade();
		}
	}

	void shootBullet()
	{
		shootClip.Play();

		gunLight.enabled = true;
		GameObject proj = (GameObject)Instantiate(bulletPrefab, player.transform.position, player.transform.rotation);
		proj.GetComponent<Renderer>().material = player.GetComponent<Renderer>().material;
	}

	void throwGranade()
	{
		granadeClip.Play();
		GameObject proj = (GameObject)Instantiate(granadePrefab, player.transform.position, player.transform.rotation);
		// The forward or back input at the moment of throwing sets the grenade's extra horizontal
		// speed.
		proj.GetComponent<ProjectileGranade>().AddVelocity(player.GetComponent<Movement>().m_MovementInputValue);
		proj.GetComponent<Renderer>().material = player.GetComponent<Renderer>().material;
	}

	void UpdateBullets()
	{
		LinkedListNode<string> node = bullets.First;
		// Icon i shows the i-th queued shot; icons past the end of the queue are hidden, and shots
		// beyond the icon count are not shown.
		for(int i = 0; i < bulletsImages.Length; i ++)
		{
			if(node != null)
			{
				bulletsImages[i].enabled = true;
				if(node.Value.Equals("bullet"))
				{
					bulletsImages[i].sprite = this.bulletSprite1;
				}
				else
				{
					bulletsImages[i].sprite = this.granadeSprite1;
				}
				bulletsImages[i].SetNativeSize();
				node = node.Next;
			}
			else
			{
				bulletsImages[i].enabled = false;
			}
		}
	}

	public void AddBullet(string type)
	{
		bullets.AddLast(type);
		UpdateBullets();
	}
}
