using UnityEngine;

/// <summary>
/// Spins the object about its own up (axis 0) or right (axis 1) axis at 500 degrees per second.
/// </summary>
public class RotatePropella : MonoBehaviour {

	public int axis;							// select which axis to rotate on
	private Vector3 vec;						// temporary variable for storage Vector3

	void Start () {
		if(axis == 0){
			vec = transform.up;					// the v3 variable stores the value of the upper axis
		} else if(axis == 1){
			vec = transform.right;				// the v3 variable stores the value of the right axis
		}
	}
	
	void Update () {
		if(axis == 0){
			vec = transform.up;					// the v3 variable to be rotated is now the upper axis of the object
		} else if(axis == 1){
			vec = transform.right;				// the v3 variable is now the right axis of the object
		}
		// Any other axis value leaves vec at zero.
		transform.RotateAround(vec,500*Time.deltaTime);
	}
}
