/*
 * Reacts when a collider named MainBox enters this object's trigger and reads a level number from
 * the name of that collider's parent.
 */
using UnityEngine;

public class DestinationObject : MonoBehaviour
{
	public delegate bool DestinationReached();
	public static DestinationReached levelComplete;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}


	void OnTriggerEnter(Collider collidingObject)
	{

		if (collidingObject.name == "MainBox")
		{
			CalculateLevelComplete(collidingObject);

			if (collidingObject.transform.name.Equals("MainBox"))
			{
			}
		}
	}

	void CalculateLevelComplete(Collider coll)
	{
		string parentName = coll.transform.parent
		.name;

		// Substring(5) drops the five letters of "Level", so a parent named "Level3" leaves "3"
		// for int.Parse.
		string levelNumberText = parentName.Substring(5);
		int parseLevelNumber = int.Parse(levelNumberText);
	}
}
