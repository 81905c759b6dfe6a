/*
 * In FixedUpdate, moves the camera toward a target in x and y while keeping its z between -25 and
 * 0, and aims it at a point ahead of the target that moves further forward as the car speeds up.
 */
using UnityEngine;
public class FollowCamera : MonoBehaviour
{
    public float interpVelocity;
    public float minDistance;
    public float followDistance;
    public GameObject target;
    public Vector3 offset;
     public Vector3 angleOffset;
    Vector3 targetPos;
    [SerializeField] TruckController _car;
    // Use this for initialization
    void Start()
    {
        targetPos = transform.position;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (target)
        {
            Vector3 posNoZ = transform.position;
            posNoZ.z = target.transform.position.z;

            Vector3 targetDirection = (target.transform.position - posNoZ);

            interpVelocity = targetDirection.magnitude * 10f;

            targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime);
            targetPos.z = Mathf.Clamp(targetPos.z, -25, 0);
            // A lerp factor of 2 is clamped to 1, so the camera lands on targetPos plus offset in
            // a single step.
            transform.position = Vector3.Lerp(transform.position, targetPos + offset, 2);

            if (_car.rb.velocity.magnitude > 5)
            {
                angleOffset.x = _car.rb.velocity.magnitude * -0.4f;
                offset.z = -0.1f;
            }
            // angleOffset.x only changes above speed 5. At speed 10 it is -4, so the look point
            // sits 9 units ahead of targetPos.
            var targetPosFlattened = new Vector3(targetPos.x + (5-angleOffset.x), targetPos.y-3, 0);
            transform.LookAt(targetPosFlattened);
           
        
        }
    }
}
