using UnityEngine;

public class BulletScript : MonoBehaviour {
	private bool isDis = false;

	public string type;

	private float disSpeed = 5F;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isDis)
		{
			// Each frame the pickup loses disSpeed times deltaTime of its current size. It is
			// destroyed once its scale magnitude falls below 0.1.
			transform.localScale *= 1 - disSpeed * Time.deltaTime;
			if(transform.localScale.magnitude < 0.1)
			{
				Destroy(gameObject);
			}
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		PlayerScript player = col.GetComponent<PlayerScript>();

		if(player)
		{
			player.addBonus(type);
			Dissappear();
		}

	}

	private void Dissappear()
	{
		isDis = true;
	}
}
