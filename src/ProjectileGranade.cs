/*
 * Launches a grenade in an arc and explodes it near the ground, damaging enemies by distance and
 * pushing players.
 */
using UnityEngine;

public class ProjectileGranade : MonoBehaviour {
	private float speed = 14F;
	public GameObject blastEffectPrefab;	// The effect that will be instantiated when the grenade collides with the target.
	public float blastRadius = 0.8F;

	private Rigidbody mrigidbody;

	private LayerMask lmask;

	private float bonus;
	// Use this for initialization
	void Start () {
		lmask = LayerMask.GetMask("Shootable");
		mrigidbody = GetComponent<Rigidbody>();
		mrigidbody.velocity += new Vector3(transform.forward.x * 3F * bonus, 5F, transform.forward.z * 3F * bonus);
	}

	public void AddVelocity(float val)
	{
		// Must run before Start, as ShootScript does right after Instantiate. Input 1 gives bonus
		// 1.8, so the launch adds 5.4 along forward and 5 upward; input -1 gives 0.2.
		bonus = val *0.8F + 1F;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y < 0.1F)
		{
			Explode();
		}
	}

	private void Explode()
	{
		// With the default blastRadius 0.8, the search radius is 2.
		Collider[] cols = Physics.OverlapSphere(transform.position, 2.5F * blastRadius);
		for(int i = 0;i < cols.Length; i++)
		{
			EnemyHealth enemyHealth = cols [i].GetComponent<EnemyHealth> ();
			if (enemyHealth != null) {
				float dis = Vector3.Distance(cols[i].ClosestPointOnBounds(transform.position), transform.position);
				// The floor avoids division by zero. Damage is 30 * blastRadius / distance: at 0.5
				// units with radius 0.8, that is 48.
				dis = Mathf.Max(dis, 0.01F);

				enemyHealth.TakeDamage((int)(30F * blastRadius / dis), transform.position);
			}

			Movement movement = cols [i].GetComponent<Movement> ();

			if(movement != null)
			{
				movement.Granade(transform.position);
			}

		}

		GameObject blastEffect = Instantiate(blastEffectPrefab, transform.position, transform.rotation) as GameObject;
		blastEffect.transform.Rotate(new Vector3(-90F, 0F, 0F));

		Destroy(gameObject);
	}

	void OnTriggerEnter(Collider collider)
	{
	}


}
