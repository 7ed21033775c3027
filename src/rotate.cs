/*
 * Spins platf about its up and forward axes by speed degrees every frame.
 */
using UnityEngine;

public class rotate : MonoBehaviour 
{
	public GameObject platf;
	public float speed;

	void Update () 
	{
		platf.transform.Rotate (Vector3.up * speed);
		platf.transform.Rotate (Vector3.forward * speed);
	}
}
