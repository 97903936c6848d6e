using UnityEngine;

public class ParticlesCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Logs this object's tag, then the tag of the object hit by the particles.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        Debug.Log(gameObject.tag);
        Debug.Log(other.tag);
    }
}
