using System;
using UnityEngine;

/// <summary>
/// Flies between the transforms in target without end, picking another random one each time a
/// PatrolPoint trigger is entered.
/// </summary>
public class HeliMovements : MonoBehaviour 
{

    /// <summary> allow access to transform component
    /// </summary>
    private Transform myTransform;

    
    /// <summary> target list of target
    /// </summary>
    public Transform[] target;

    /////<summary> float Move speed of the heli
    /////</summary>
    public float moveSpeed;


    /// <summary> rotation Speed of the heli
    /// </summary>
    public float rotationSpeed;


     //<summary> running speed factor
     //</summary>
    public float runningSpeedFactor;


     //<summary> path change bool to check if it is time to change the path
     //</summary>
    public bool patrolChange;


     //<summary> routeDecision determind how to move from one direction to another
     //</summary>
    public int routeDecision;


     //<summary> flying animation of the heli
     //</summary>
    public AnimationClip flyingAnimation;


     //<summary> Start is called on the frame when a script is enabled
     //</summary>
     //<returns>void</returns>
    void Start()
    {
        patrolChange = false;
        myTransform = gameObject.transform;
        // Heads for target[0] until the first PatrolPoint is touched.
        routeDecision = 0;
    }

     //<summary> picks a new random target when the path changes and flies towards the current target
     //</summary>
     //<returns>void</returns>
    void Update()
    {
        Debug.Log(target.Length);
       
        if (patrolChange)
        {
            patrolChange = false;
            int rand = UnityEngine.Random.Range(0, target.Length);
            // A repeated pick shifts to the next index. With two or more targets the new target
            // therefore always differs from the current one; with one target it stays 0.
            if(routeDecision!=rand)
            {
                routeDecision = rand;
            }
            else
            {
                routeDecision = (rand + 1) % target.Length;
            }
        }

        animation.Play(flyingAnimation.name);

        //-------------------------------------rotation speed
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target[routeDecision].position - myTransform.position), rotationSpeed * Time.deltaTime);


        //-----------------------------------move fwd
        myTransform.position += myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;
    }


    

     //<summary>marks the path to be changed once a patrol point is reached
     //</summary>
     //<param name="other">the path
     //</param>
     //<returns>void</returns>
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "PatrolPoint")
        {
            patrolChange = true;
        }
    }
}
