/*
 * The first time any 2D collider enters, switches the shared camera's target depth, choosing the
 * circle or the normal depth by _type.
 */
using UnityEngine;

public class CamTrigger : MonoBehaviour {

    public triggerType _type = triggerType.normalizeTrigger;

	void Start () {
		
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(" hits cam trigger  ");
        // Disabling the child collider makes the trigger fire only once.
        GetComponentInChildren<Collider2D>().enabled = false;
        switch (_type)
        {
            case triggerType.CircleTrigger:
                GameManager.Instance._cam.OrientToCircle();
                break;
            case triggerType.normalizeTrigger:
                GameManager.Instance._cam.OrientToNormal();
                break;
        }
    }
}
