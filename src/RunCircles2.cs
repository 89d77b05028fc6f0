using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Flies in straight lines from waypoint to waypoint using Rigidbody velocity and loops back to the
/// first.
/// </summary>
public class RunCircles2 : MonoBehaviour
{
    public bool destroy;          					// If destroy is true, this object is destroyed after passing the last waypoint
    public float speedFactor;      					// How speed the object will move to the next waypoint 
    public GameObject[] waypoint;        				// Waypoints, determine which GameObject as waypoint in the inspector
   	public float i;                              // Just calculation variable
   	public int previousWaypoint;                 // Number of previous waypoint
    public int currentWaypoint;                  // Number of next waypoint

    void Start()
    {
        // First we set all variable which needed
        previousWaypoint = 0;
        currentWaypoint = 0;
        transform.LookAt(waypoint[currentWaypoint].transform);
        GetComponent<Rigidbody>().velocity = transform.forward * speedFactor;
    }

    
    void Update()
    {

    }


    void OnTriggerEnter(Collider col)
    {
	Debug.Log("detecthogya");
        if (col.gameObject.CompareTag ("Waypoint")) 
		{
            Debug.Log("detect");
            if (currentWaypoint < waypoint.Length - 1)
			{
                previousWaypoint = currentWaypoint;
                currentWaypoint++;
            }
            else
			{
                // With destroy set, the object is removed on reaching the last waypoint.
                if(destroy){
                    Destroy(this.gameObject);
                }
                previousWaypoint = waypoint.Length - 1;
                currentWaypoint = 0;     
            }
		}
        // Runs on every trigger contact, waypoint or not, so the heading is re-aimed after any
        // collision.
        transform.LookAt(waypoint[currentWaypoint].transform);
        GetComponent<Rigidbody>().velocity = transform.forward * speedFactor;        
   } 
} 
