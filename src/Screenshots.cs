/*
 * Each press of S saves a screenshot named by a counter: 1.png, 2.png, and so on.
 */
using UnityEngine;

	public class Screenshots : MonoBehaviour {
	
		private int counter = 1;
	
		void Start () {
	
		}
	
		void Update () {
		
			if(Input.GetKeyDown(KeyCode.S))
			{	
				Application.CaptureScreenshot(counter+".png");
				counter++;
			}
		}
	}
