/*
 * Eases the camera toward a point offset by (delX, delY, delZ) from the object named Player. The
 * lookup runs every frame, so following starts once that object exists and stops when it is gone.
 */
using UnityEngine;

public class CameraLookAt : MonoBehaviour {

	private GameObject player;
	private float firstX;
	public float delX;
	public float delY;
	public float delZ;
	
	private bool isActive;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(!isActive && GameObject.Find("Player"))
		{
			player = GameObject.Find("Player").gameObject;
			isActive = true;
		}

		if(isActive && !GameObject.Find("Player"))
		{
			isActive = false;
		}

		if(isActive)
		{
			transform.position =  Vector3.Lerp(transform.position, 
				player.transform.position - new Vector3(delX, delY, delZ), Time.deltaTime*5.0f);
		}

    }
}
