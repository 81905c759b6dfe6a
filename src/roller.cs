using UnityEngine;

public class roller : MonoBehaviour {
    [SerializeField]
    float speed;
	// Use this for initialization
	void Start () {
        // A single torque push at spawn; the sign of speed picks the spin direction.
        GetComponent<Rigidbody2D>().AddTorque(speed);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
