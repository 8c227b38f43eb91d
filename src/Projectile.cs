/*
 * Moves a shot forward at 7 units per second; its 102 damage exceeds the default 100 starting
 * health.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
	private float speed = 7F;

	private float lifetime;

	private float minLifeTime = 0.05F;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;

		lifetime += Time.deltaTime;
	}

	void OnTriggerEnter(Collider collider)
	{
		EnemyHealth health = collider.GetComponent<EnemyHealth>();

		if(health != null)
		{
			health.TakeDamage(102, transform.position);
		}

		// Triggers in the first 0.05 seconds still deal damage but leave the shot alive.
		if(lifetime > minLifeTime)
		{
			Destroy(gameObject);
		}
	}
}
