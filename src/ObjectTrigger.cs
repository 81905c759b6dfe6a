/*
 * Starts the car's coloured smoke when an object on layer 8 enters a colorSmoke trigger, and stops
 * it when anything leaves, whatever the type or layer.
 */
using UnityEngine;

public class ObjectTrigger : MonoBehaviour {

    public objectTriggerType _type;

	void Start () {
		
	}

	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (_type == objectTriggerType.colorSmoke && other.gameObject.layer == 8)
        {
            CarRotationCalc.Instance.EmitColorSmoke();
            Debug.Log("--trigger " + name);
        }
    }

    void OnTriggerExit2D()
    {
        CarRotationCalc.Instance.StopColorSmoke();
    }
}
