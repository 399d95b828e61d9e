/*
 * Builds a track of block prefabs along negative X, ahead of the player. Each frame the player is
 * within generateDistance of this object, it spawns one random block choice at its own position
 * and then moves itself past that block. Nothing spawns until SetActive sets the flag, and
 * StopActive halts spawning.
 */
using UnityEngine;

public class BlockGenerator : MonoBehaviour {

	public GameObject player;
	public float generateDistance;
	private bool isActive;
	public GameObject blockNormal;
	public GameObject blockWalk;
	public GameObject blockFly;

	// Update is called once per frame
	void Update () {

		if(isActive == false)
			return;
		
		GenerateEnvironment();
	}

	void SetActive()
	{
		isActive = true;
	}

	void StopActive()
	{
		isActive = false;
	}

	void GenerateEnvironment()
	{
		if(player == null)
			return;

		if(Vector3.Distance(player.transform.position, transform.position) < generateDistance)
		{
			// The integer Range excludes 7, so this gives 0 to 6: values 0 to 3 (four chances in
			// seven) place a normal block that takes 3 units, while the other blocks take 6 units
			// each.
			int thisRand = Random.Range(0, 7);
			if(thisRand <= 3)
			{
				Instantiate(blockNormal, transform.position, blockNormal.transform.rotation);
				transform.position += new Vector3(-3, 0, 0);
			}
			else if(thisRand == 4)
			{
				Instantiate(blockWalk, transform.position, blockWalk.transform.rotation);
				transform.position += new Vector3(-6, 0, 0);
			}
			else if(thisRand == 5)
			{
				Instantiate(blockFly, transform.position, blockFly.transform.rotation);
				transform.position += new Vector3(-6, 0, 0);
			}
			else if(thisRand == 6)
			{
				// This gives 0, 1 or 2 walk-and-fly pairs, so on 0 nothing spawns this frame.
				int thisRand2 = Random.Range(0, 3);
				for(int i=0; i<thisRand2; i++)
				{
					Instantiate(blockWalk, transform.position, blockWalk.transform.rotation);
					transform.position += new Vector3(-6, 0, 0);

					Instantiate(blockFly, transform.position, blockFly.transform.rotation);
					transform.position += new Vector3(-6, 0, 0);
				}
			}
		}
	}
}
