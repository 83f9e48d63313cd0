/*
 * Whenever a collider tagged Player hits this object, moves currentvehicle to resetPos's position;
 * its rotation and velocity are left as they are.
 */
using UnityEngine;

public class FallObject : MonoBehaviour {

	public GameObject currentvehicle;
	public GameObject resetPos;
	void OnCollisionEnter(Collision _collision)
	{
		Debug.Log("OnCollision Enter is called"+_collision.gameObject.tag);
		if(_collision.gameObject.tag == "Player")
		{
			Debug.Log ("Collision is enter in bot car:::::::::   "+_collision.gameObject.name);
			currentvehicle.transform.position = new Vector3(resetPos.transform.position.x,resetPos.transform.position.y,resetPos.transform.position.z);

		}

	}
}
