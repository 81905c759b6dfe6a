using UnityEngine;

/// <summary>
/// Scrolls one material's texture vertically when front is set, horizontally otherwise. Offset
/// comes from absolute time, so scroll speed does not depend on frame rate.
/// </summary>
public class ArrowPanelAnimation : MonoBehaviour {

	public bool StartAnimation = true;
    public bool ToLeft;
    public bool backward;
    public bool front;
	public float AnimationSpeed = 1.0f;
	public float offset;
    public int indexValue;
    // Update is called once per frame
    void Update () {
			//We scroll it
			offset = Time.time * AnimationSpeed;
        // Vertical scrolling reverses with backward, horizontal scrolling with ToLeft.
        if (front)
        {
            if (backward)
            {
                offset = offset * -1.0f;
            }
        }
        else
        {
            if (ToLeft)
            {
                offset = offset * -1.0f;
            }
        }
        // Only the material at indexValue is written. The axis that is not scrolled takes the
        // first material's current value.
        if (front)
        {
            //We update the texture offset
            GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, offset);

            //Once we exceed the length of the texture, we reset the offset value
            if (offset >= 10 || offset <= -10)
            {
                offset = 0;
            }
        }else { 
			//We update the texture offset
			GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2 (offset, GetComponent<Renderer>().material.mainTextureOffset.y);

			//Once we exceed the length of the texture, we reset the offset value
			if ( offset >= 10 || offset <= -10 ) {
				offset = 0;
			}
		}

	}
} 
