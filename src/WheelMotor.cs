using UnityEngine;

public class WheelMotor : MonoBehaviour
{
  [SerializeField]
  WheelCollider  wc;
  // Use this for initialization
  void Start()
  {
    // Applies a fixed drive torque once at startup; this script never changes it afterwards.
    wc.motorTorque = 100f;

  }
  
  // Update is called once per frame
  void Update()
  {

  }
}
