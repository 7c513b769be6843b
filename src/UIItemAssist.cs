/*
 * SendMsg calls the named method on target, passing methodValue as its argument.
 */
using UnityEngine;

public class UIItemAssist : MonoBehaviour {

	public GameObject target;
	public string methodName;	
	public string methodValue;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void SendMsg(){
		target.SendMessage(methodName, methodValue);
	}
}
