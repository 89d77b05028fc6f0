using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Steers toward a point sliding from the previous to the next waypoint, then moves forward.
/// </summary>
public class RunCircles : MonoBehaviour
{
	public bool destroy;
    public float speedFactor;      					// How speed the object will move to the next waypoint 
	public float damping = 6.0f; 						// Damping ratio of our look at rotation
	public GameObject[] waypoint;        				// Waypoints, determine which GameObject as waypoint in the inspector
   	 public float i;                              // Just calculation variable,init as 0 at Start()
   	 public int previousWaypoint;                 // Number of previous waypoint
    public int currentWaypoint;                  // Number of next waypoint
	public bool ghusgaya;
	public GameObject[] enemyshow;

	public Slider speed;

	void Start()
    {
        // First we set all variable which needed
        destroy = false;
        i = 0;
        previousWaypoint = 0;
        currentWaypoint = 0;
		ghusgaya = true;
    }

    
    void Update()
    {
		    // Grows by a fixed amount per frame, not per second, so the turn speed depends on
		    // frame rate; Lerp clamps it at 1.
		    i += 0.001f;
		    transform.LookAt(Vector3.Lerp(waypoint[previousWaypoint].transform.position, waypoint[currentWaypoint].transform.position, i));
		    transform.Translate(0, 0, speedFactor * Time.deltaTime);
    }


    void OnTriggerEnter(Collider col)
    {
	
        // Advancing stops at the last waypoint; the object then keeps heading to it.
        if (col.gameObject.CompareTag ("Waypoint")&& currentWaypoint < waypoint.Length - 1)
		{
            i = 0;
            previousWaypoint = currentWaypoint;

			// The 1.5 s lockout keeps one trigger contact from skipping several waypoints.
			if(ghusgaya == true)
			{
			ghusgaya = false;
			currentWaypoint++;
            StartCoroutine(ghusgayafalse());
			}

		// Enemies are shown on each waypoint hit while the target index is 2.
		if(currentWaypoint == 2)
		{
			foreach(GameObject a in enemyshow)
			{
			a.SetActive(true);
			}
		}
				      
      }
   } 
   public IEnumerator ghusgayafalse()
   {
	yield return new WaitForSeconds(1.5f);
	ghusgaya = true;

   }
	} 
