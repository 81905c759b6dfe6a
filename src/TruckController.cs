using UnityEngine;

/// <summary>
/// The truck's body; isGrounded holds while it touches the ground.
/// </summary>
public class TruckController : MonoBehaviour
{
    public Rigidbody2D rb;
    public bool isGrounded;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void OnCollisionEnter2D()
    {
        isGrounded = true;
    }

    void OnCollisionExit2D()
    {
        isGrounded = false;
    }

    public void Pause()
    {
        rb.simulated = false;
    }

    public void PauseExit()
    {
        rb.simulated = true;
    }
}
