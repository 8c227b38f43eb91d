using UnityEngine;

public class EffectScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Each effect instance removes itself one second after it spawns.
		Invoke("Des", 1F);
	}
	
	private void Des()
	{
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
