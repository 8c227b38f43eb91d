using UnityEngine;

public class CameraMove : MonoBehaviour {
	private GameObject[] targets;

	private Vector3 offset;

	/// <summary>
	/// Called by GameManager once both players exist. The camera keeps the offset it has now from
	/// the players' middle point.
	/// </summary>
	public void GetTargets()
	{
		targets = GameObject.FindGameObjectsWithTag("Player");
		offset = transform.position - MiddlePoint();
	}

	// Update is called once per frame
	void Update () {
		if(targets == null)
			return ;
		transform.position = MiddlePoint() + offset;
	}

	private Vector3 MiddlePoint()
	{
		Vector3 sum = Vector3.zero;
		for(int i = 0; i < targets.Length; i ++)
		{
			sum += targets[i].transform.position;
		}
		return sum / targets.Length;
	}
}
