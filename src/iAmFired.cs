/*
 * Once detached from its parent, moves forward at 500 units per second. It steers at the object
 * tagged target while the targetInLine key is 1, and it enables its collider within 20 units.
 */
using UnityEngine;

public class iAmFired : MonoBehaviour {
	double dist;
	bool flagg=true;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		dist=Vector3.Distance(this.transform.position,GameObject.FindGameObjectWithTag("target").transform.position);
		
		
		if(this.transform.parent==null && dist<20)
		{
			this.gameObject.GetComponent<Collider>().enabled=true;
		}

		if(this.transform.parent==null)
		{
			if(PlayerPrefs.GetInt("targetInLine")==1)
			{
				this.transform.LookAt(GameObject.FindGameObjectWithTag("target").transform);
				// Capping the step at the remaining distance stops overshoot: with a frame time of
				// 0.02 the step is 10, but a distance of 4 moves it only 4.
				this.transform.Translate(0,0,Mathf.Min(500f*Time.deltaTime,(float)dist));
			}
			else
			{
				this.transform.Translate(0,0,500f*Time.deltaTime);
			}
		}
	}
}
