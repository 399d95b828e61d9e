/*
 * Destroys each star at start unless a 0–9 roll is below 3, so about 30% survive.
 */
using UnityEngine;

public class StarControl : MonoBehaviour {

    void Start()
    {
        int thisRand = Random.Range(0, 10);

        if (thisRand >= 3)
        {
            Destroy(gameObject);
        }
    }

}
