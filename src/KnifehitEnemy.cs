using UnityEngine;

public class KnifehitEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Only logs the name of what enters the trigger; nothing else happens.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.transform.name);
    }
}
