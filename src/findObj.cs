/*
 * On start, points this object's tk2dUIItem message target and tk2dButton target at the object
 * tagged MainCamera, so their messages go there. A missing component is skipped.
 */
using UnityEngine;

public class findObj : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (gameObject.GetComponent<tk2dUIItem>() != null)
        {
            gameObject.GetComponent<tk2dUIItem>().sendMessageTarget = GameObject.FindGameObjectWithTag("MainCamera");
        }

        if (gameObject.GetComponent<tk2dButton>() != null)
        {
            gameObject.GetComponent<tk2dButton>().targetObject = GameObject.FindGameObjectWithTag("MainCamera");
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
