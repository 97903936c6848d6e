using UnityEngine;

/// <summary>
/// Walks the target points once in order, kept on the terrain surface, and removes itself after the
/// last point.
/// </summary>
public class PatrolingEnemy : MonoBehaviour {

    //// <summary> allow access to transform component
    /// </summary>
    private Transform myTransform;

    
    /// <summary> target list of target
    /// </summary>
    public Transform[] target;

    /////<summary> float Move speed of the enemy
    /////</summary>
    public float moveSpeed;


     /// <summary> rotation Speed of the enemy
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


     //<summary> animation of the enemy
     //</summary>
    public AnimationClip PatrolAnimation;


     //<summary> patrol attack animation of the enemy
     //</summary>
    public AnimationClip attackAnimation;

     //<summary> stopPatrol boll value decide to stop patrol or not
     //</summary>
    bool stopPatrol;


     //<summary> agent access to game play script
     //</summary>
    GamePlay agent;

     //<summary> Start is called on the frame when a script is enabled
     //</summary>
     //<returns>void</returns>
     
    void Start()
    {
        stopPatrol = true;
        // Starting true makes the first frame move routeDecision to 1, so walking begins toward
        // target[1]. With a single target the enemy is destroyed on the first frame.
        patrolChange = true;
        myTransform = gameObject.transform; 
        routeDecision = 0;              
        agent = FindObjectOfType(typeof(GamePlay)) as GamePlay;     
    }


     //<summary> walks to the next target on the ground and removes the enemy after the last one
     //</summary>
     //<returns>void</returns>
    void Update()
    {

        // This is a full 3D distance, so the target's height also counts toward the 2-unit arrival
        // radius.
        float distance1 = Vector3.Distance(gameObject.transform.position,
        target[routeDecision].position);

        if(distance1 < 2f && !patrolChange)         
        {
            patrolChange = true;
        }
        
        
        if(patrolChange)        
        {
            patrolChange =false;
            if(routeDecision<target.Length-1)
            {
                routeDecision++;
            }
            else
            {
                // stopPatrol turning false means the last point was reached. The else branch below
                // then destroys the object in the same frame.
                stopPatrol = false;
            }
           
        }

        if(stopPatrol)
        {

            animation.Play(PatrolAnimation.name);
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                Quaternion.LookRotation(target[routeDecision].position - myTransform.position)
                , rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;

            Vector3 toAssign = myTransform.position;
            // Snapping y to the terrain height every frame keeps the walker on the ground. This
            // needs an active Terrain in the scene.
            toAssign.y = Terrain.activeTerrain.SampleHeight(toAssign);
            myTransform.position = toAssign;

        }
        else
        {
            Destroy(gameObject);            // the enemy is removed once the patrol has ended
        }

       
       
    }
}
