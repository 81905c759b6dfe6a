using UnityEngine;

/// <summary>
/// Spins the object each frame. When isRotate is set, it adds speed degrees to its local y angle
/// every frame; otherwise it turns about the chosen local axis at speed degrees per second.
/// </summary>
public class Rotate : MonoBehaviour
{
    public enum myEnum
    {
        x, y, z
    };


    Vector3 angle;
    public myEnum _myAxis;
    public float speed = 0.5f;
    public bool isRotate = false;
    Vector3 Rot;
    // Use this for initialization
    void Start()
    {

        angle = transform.localEulerAngles;
    }

    // Update is called once per frame
    void Update()
    {

        if (isRotate)
        {
            Rot = transform.localEulerAngles;
            // This step ignores _myAxis and deltaTime, so the turning rate depends on the frame
            // rate.
            Rot.y += speed;
            transform.localEulerAngles = Rot;
        }
        else
        {
            switch (_myAxis)
            {
                case myEnum.x:
                    transform.Rotate(Vector3.right * speed * Time.deltaTime);
                    break;
                case myEnum.y:
                    transform.Rotate(Vector3.up * speed * Time.deltaTime);
                    break;
                case myEnum.z:
                    transform.Rotate(Vector3.forward * speed * Time.deltaTime);
                    break;
            }
        }
    }
}
