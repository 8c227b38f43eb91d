/*
 * Steers an enemy toward the nearest player who can still move, caps its speed, and drains health
 * from a player it touches. EnemyHealth calls showIsHit and updateToHealth on each hit, which
 * knock the enemy back, shrink it and slow it.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	public float m_Speed = 2F;
	public float MaxSpeed = 6F;

	private GameObject[] players;

	private Rigidbody m_rigidBody;

	private bool playerTouch = false;
	private GameObject playerTouching;

	// Use this for initialization
	void Start () {
		m_rigidBody = GetComponent<Rigidbody>();
		// Players are looked up once here, so the list holds only objects tagged Player at this
		// moment.
		players = GameObject.FindGameObjectsWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		GameObject player = findClosestPlayer();
		if(!player)
			return ;
		Vector3 toV = (player.transform.position - transform.position);

		m_rigidBody.AddForce(toV.normalized * m_Speed);

		if(m_rigidBody.velocity.magnitude > MaxSpeed)
		{
			m_rigidBody.velocity = m_rigidBody.velocity.normalized * MaxSpeed;
		}

		if(playerTouch && playerTouching)
		{
			// The cast applies before the multiply: a unit scale has magnitude about 1.73, which
			// truncates to 1, giving 3 damage per frame.
			playerTouching.SendMessage("ShowHit", (int)transform.localScale.magnitude * 3);
		}

	}

	private GameObject findClosestPlayer()
	{
		GameObject toReturn = null;
		
		float minDis = float.MaxValue;
		
		for(int i = 0;i < players.Length; i++)
		{
			float dis = (players[i].transform.position - transform.position).magnitude;
			
			// Players whose Movement is disabled are down and are skipped; if none qualifies the
			// result is null and Update does nothing.
			if(players[i].GetComponent<Movement>().enabled && dis < minDis)
			{
				minDis = dis;
				toReturn = players[i];
			}
		}
		
		return toReturn;
		
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.GetComponent<Movement>())
		{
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

	public void showIsHit(Vector3 point)
	{
		m_rigidBody.AddExplosionForce(6600F, point, 1.2F, 1F);
	}

	public void updateToHealth(float h)
	{
		float scale = Mathf.Clamp(transform.localScale.x * h, 0.2F, 5F);
		transform.localScale = Vector3.one * scale;
		// Example: h = 0.5 halves the scale and multiplies speed by 0.975.
		m_Speed *= ((h - 1F) * 0.05F) + 1F;
	}
}
