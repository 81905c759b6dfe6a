/*
 * Once activated, spawns a roller prefab as a child at this object's position every delay seconds,
 * 5 by default.
 */
using UnityEngine;

public class RollersCreator : MonoBehaviour {
    [SerializeField]
    GameObject rollerRef;

    [SerializeField]
    float timer,delay = 5;
    public bool activated = false;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!activated)
        {
            return;
        }
        timer += Time.deltaTime;

        if (timer >= delay)
        {
            CreateRoller();
            // Resetting to zero rather than subtracting delay drops the overshoot, so each
            // interval runs slightly longer than delay.
            timer = 0;
        }
	}

    void CreateRoller()
    {
        GameObject _go = Instantiate(rollerRef, transform);
        _go.transform.position = transform.position;
    }
}
