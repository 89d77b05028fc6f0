/*
 * Pushes the rigidbody once at start with a random, mostly upward force.
 */
using UnityEngine;
public class PocBalScript : MonoBehaviour
{
	
	void Start ()
	{
		GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-1000,1000),Random.Range(1000,3500),Random.Range(-1000,1000)));
	}
	
	
	void Update ()
	{
	
	}
}
