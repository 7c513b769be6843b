/*
 * Swings this object back and forth about its z axis at 10 degrees per second, two seconds each
 * way, starting in the direction the left flag picks.
 */
using UnityEngine;
using System.Collections;

public class lightRotate : MonoBehaviour {

    private float randTime;
    private float tempTime;

    public bool left;
	// Use this for initialization
	void Start () {
        randTime = Random.RandomRange(1, 5);
        if (left)
        {
            StartCoroutine("startRotLeft");
        }
        else
        {
            StartCoroutine("startRotRight");
        }
	}
	
	// Update is called once per frame
	void Update () {
        
        // tempTime counts frame time for the current swing. Each coroutine resets it when its two
        // seconds end and starts the opposite swing, so one swing covers about 20 degrees.
        tempTime += Time.deltaTime;
	}

    IEnumerator startRotRight()
    {
        while (tempTime < 2)
        {
            transform.Rotate((Vector3.forward * 10) * Time.deltaTime);
            yield return null;
        }

        tempTime = 0;
        randTime = Random.RandomRange(1, 5);
        StartCoroutine("startRotLeft");

    }

    IEnumerator startRotLeft()
    {
        while (tempTime < 2)
        {
            transform.Rotate((Vector3.forward * -10) * Time.deltaTime);
            yield return null;
        }

        tempTime = 0;
        randTime = Random.RandomRange(1, 5);
        StartCoroutine("startRotRight");

    }

}
