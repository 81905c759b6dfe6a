/*
 * Tracks how far the vehicle spins while it is airborne and counts a flip each time the
 * accumulated z rotation reaches a full turn. It enables the stunts button in the air and disables
 * it on the ground. It also holds the static safe position and rotation used to respawn the
 * player, and switches a smoke particle emitter on and off for other scripts.
 */
using UnityEngine;

public class CarRotationCalc : MonoBehaviour {
    public static CarRotationCalc Instance;
    TruckController _truck;
    int totalRotations,totalFilps;
    float timer;
    public static Vector3 lastSafePos;
    public static Quaternion lastSafeRotation;
    int beforeAngle;
    bool canPerformStunt, canPerformStunt2,OnStunt;
    [SerializeField]
    ParticleSystem _particles;
   
    float delay =1 ;
    void Awake()
    {
        Instance = this;

        _truck = GetComponent<TruckController>();
        _particles.emissionRate = 0;
    }
	void Update () {
		if(GameManager.isPause || GameManager.levelFinished)
        {
            return;
        }
        if (_truck.isGrounded )
        {
            beforeAngle = (int)transform.eulerAngles.z;
            totalRotations = 0;
            MobileControls.instance.stuntsBtn.enabled = false;

           
        }
        else
        {
            // DeltaAngle gives the shortest signed step, so crossing from 359 to 1 adds 2 rather
            // than -358.
            totalRotations += Mathf.RoundToInt(Mathf.DeltaAngle(beforeAngle, (int)transform.eulerAngles.z));
            beforeAngle = (int)transform.eulerAngles.z;
            if (totalRotations / 360 == 1 ||
                totalRotations / 360 == -1) { 
                // The remainder carries leftover rotation into the next flip, so 370 becomes 10.
                totalRotations %= 360;
          totalFilps++;
                Debug.Log("********** flip completed" + totalFilps);
            }
            MobileControls.instance.stuntsBtn.enabled = true;
        }
    }

    public void ResetPlayerSafe()
    {
        transform.position = lastSafePos;
        transform.rotation = lastSafeRotation;
    }


    public void EmitColorSmoke()
    {
        _particles.emissionRate = 200;
        Debug.Log("Emit Color");
    }

    public void StopColorSmoke()
    {
        _particles.emissionRate = 0;
        Debug.Log("Stop Emit Color");
    }
}
