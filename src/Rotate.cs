using UnityEngine;

public class Rotate : MonoBehaviour {

	private Vector3 angle;
	
	// Use this for initialization
	void Start () {
		// Caches the starting angles so x and z keep their scene values while only y spins.
		angle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by frame time for 100 degrees per second, e.g. about 1.67 per frame at 60 fps.
		angle.y += Time.deltaTime * 100;
		transform.eulerAngles = angle;
	}
}
