/*
 * Moves and turns one player from its own input axes. Raw input is sampled each frame in Update
 * and applied to the rigidbody in FixedUpdate. Axis names end in the player number, e.g. Vertical1
 * and Horizontal1.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	public float m_Speed = 2F;
	public float m_TurnSpeed = 23F;

	[HideInInspector]
	public float m_MovementInputValue;
	
	public string m_PlayerNumber = string.Empty;

	private float m_TurnInputValue;

	private string m_MovementAxisName;
	private string m_TurnAxisName;

	private Rigidbody m_Rigidbody;

	private Vector3 direction = new Vector3(0F, 0F, 0F);

	private PlayerScript mainscript;

	// Use this for initialization
	void Start () {
		// m_PlayerNumber must be set before Start, which GameManager does right after Instantiate.
		m_MovementAxisName = "Vertical" + m_PlayerNumber;
		m_TurnAxisName = "Horizontal" + m_PlayerNumber;
		m_Rigidbody = GetComponent<Rigidbody>();
		mainscript = GetComponent<PlayerScript>();
	
	}
	
	// Update is called once per frame
	void Update () {
		m_MovementInputValue = Input.GetAxisRaw(m_MovementAxisName);
		m_TurnInputValue = Input.GetAxisRaw(m_TurnAxisName);
	}

	void FixedUpdate()
	{
		Move();
		Turn();
	}

	private void Move()
	{

		// Strips any x or z tilt from physics so the orb stays upright. direction.y stays 0, so movement
		// is always horizontal.
		if(transform.rotation.eulerAngles.x > 0 || transform.rotation.eulerAngles.z > 0)
		{
			transform.rotation = Quaternion.Euler(new Vector3(0F, transform.rotation.eulerAngles.y, 0F));
		}

		direction.x = transform.forward.x;
		direction.z = transform.forward.z;

		// Forward or back input moves along the facing: with input 1 and speed 2 the orb covers
		// about 2 units per second.
		Vector3 movement = direction * m_MovementInputValue * m_Speed * Time.deltaTime;

		m_Rigidbody.MovePosition(m_Rigidbody.position + movement);
	}

	public void Granade(Vector3 v)
	{
		// A grenade blast pushes the player with force 600 within radius 1 of the blast point.
		m_Rigidbody.AddExplosionForce(600F, v, 1F);
	}

	private void Turn()
	{
		// Full turn input turns the orb 23 degrees per second.
		float turn = m_TurnInputValue * m_TurnSpeed * Time.deltaTime;

		Quaternion turnRotation = Quaternion.Euler(0F, turn, 0F);

		m_Rigidbody.MoveRotation(m_Rigidbody.rotation * turnRotation);
	}

}
