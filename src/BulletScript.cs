using UnityEngine;

public class BulletScript : MonoBehaviour {
	private bool isDisappearing = false;

	public string type;

	private float disappearSpeed = 5F;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isDisappearing)
		{
			// Each frame the pickup loses disappearSpeed times deltaTime of its current size. It is
			// destroyed once its scale magnitude falls below 0.1.
			transform.localScale *= 1 - disappearSpeed * Time.deltaTime;
			if(transform.localScale.magnitude < 0.1)
			{
				Destroy(gameObject);
			}
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		PlayerScript player = col.GetComponent<PlayerScript>();

		if(player && !isDisappearing)
		{
			player.addBonus(type);
			Dissappear();
		}

	}

	private void Dissappear()
	{
		isDisappearing = true;
	}
}
