/*
 * Stores take_health and a collided flag; its trigger and destroy handlers are empty.
 */
using UnityEngine;

public class obstacle : MonoBehaviour 
{
	public float		take_health = 50;

	private bool		collided;

	public void Start () 
	{
		collided = false;
	}
	
	public void OnDestroyMy()
	{
		
	}

	public void OnTriggerEnter(Collider other)
	{
	}
}
