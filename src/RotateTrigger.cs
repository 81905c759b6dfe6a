/*
 * On the first 2D trigger entry, disables its child collider so it fires only once, and tweens
 * targetTranform to the endVal euler angles over duration seconds.
 */
using UnityEngine;
using DG.Tweening;
public class RotateTrigger : MonoBehaviour {
	[SerializeField] Transform targetTranform;
	[SerializeField] Vector3 endVal;
	[SerializeField] float targetRotationX;
	[SerializeField] float duration;

	// Use this for initialization
	void Start () {
		
	}
     
    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(" hits trigger  ");
        GetComponentInChildren<Collider2D>().enabled = false;
        targetTranform.DORotate(endVal,duration);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
