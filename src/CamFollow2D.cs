/*
 * Keeps a camera trailing a target transform each frame, pulling it back in depth and shifting it
 * sideways as the target's rigidbody speeds up, then aiming it at a point ahead of the target on
 * the z=0 plane. Other code reaches the camera through the static instance set in Awake.
 * OrientToCircle and OrientToNormal only set the depth that baseZOffset eases toward. While follow
 * is false the camera stops tracking and slides its z toward zero.
 */
using UnityEngine;

public class CamFollow2D : MonoBehaviour {

    public static CamFollow2D instance;
    [SerializeField]
    public Transform target;

    [SerializeField]
    public Vector3 offset;
    Vector3 _targetPos;

   [SerializeField] public TruckController _car;

    float baseZOffset = -13;

	public bool follow = true;
    Vector3 targetPosFlattened;
    float targetZOffset;

    [SerializeField]
    float OffsetX = 0.6f;

    [SerializeField]
     float xAngle = 1.5f;

    void Awake()
    {
        instance = this;

        targetZOffset = baseZOffset;
    }

	void Update () {
        if (target == null)
        {
            return;
        }
		if (follow) {
			
			
			_targetPos = target.position + offset;

            // The lerp factor is deltaTime times 100, so it reaches 1 at 0.01 seconds per frame;
            // at 60 fps it would be 1.67, is clamped to 1, and the camera snaps straight to the
            // target position.
            transform.position = Vector3.Lerp(transform.position, _targetPos, Time.deltaTime * 100.0f);
           
            if (_car.rb.velocity.magnitude > 2)
            {
                offset.z =baseZOffset + (_car.rb.velocity.magnitude * -0.1f);
                offset.x = _car.rb.velocity.magnitude * -OffsetX;
            }
            var targetPos = target.transform.position;
            targetPosFlattened = new Vector3(targetPos.x + (5-offset.x * xAngle), targetPos.y, 0);
           
            transform.LookAt(targetPosFlattened);

            baseZOffset = Mathf.Lerp(baseZOffset, targetZOffset, Time.deltaTime * 2);
			
		} else {
			offset.z -= 0.01f;
            transform.LookAt(targetPosFlattened);
			var pos = transform.position.z;
			
			pos = Mathf.Lerp (pos, 0.0f, Time.deltaTime * 1.5f);
            transform.position = new Vector3(transform.position.x, transform.position.y, pos);
		}
	}

    public void OrientToCircle()
    {
        targetZOffset = -25;
    }
    public void OrientToNormal()
    {
        targetZOffset = -15;
    }
     public void StopCam()
    {
        target = null;
    }
}
