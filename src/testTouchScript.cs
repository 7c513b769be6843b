using UnityEngine;

public class testTouchScript : MonoBehaviour {

    public string callMethod;
    public string callValue;
    public GameObject ParentRef;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// The touched object disables itself. It stays hidden until something enables it again.
    /// </summary>
    public void OnTouchBegan()
    {
        gameObject.SetActive(false);
        Debug.Log(Time.time);
    }
}
