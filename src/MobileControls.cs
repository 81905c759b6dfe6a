using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The touch controls' canvas; CarRotationCalc switches the stunt button.
/// </summary>
public class MobileControls : MonoBehaviour
{
    public static MobileControls instance;
    [SerializeField] public Button stuntsBtn;

    void Awake()
    {
        instance = this;
    }
}
