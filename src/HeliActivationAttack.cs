using System;
// HeliActivationAttack 
// this code control the heli to move to the player and attack him..
// the heli start attacking the player bullets with no animation on the gun.The player could destroy it by rockets


using UnityEngine;

/// <summary>
/// Chases the object tagged Player, shoots at it inside attackDistance, and strafes or backs off
/// once closer than apartDistance.
/// </summary>
public class HeliActivationAttack : MonoBehaviour {

    private HeliMovements helimove;
    private Transform myTransform;      // enemies position
    private Transform target;           // target, player position
    public Transform gunEnd;            // bullets end position
    public Transform MuzzlePos;          // muzzl position
    public GameObject Muzzle;           // muzzle texture
    private RaycastHit hit;             // used for collision detection, aim on player 
    public Rigidbody bullet;            // heli bullets
    public float runningSpeedFactor;    // if running speed varies for different enemies
    public float rotationSpeed;         // rotation speed of enemies
    public float moveSpeed;             // speed of moving towards targets
    public int apartDistance;           // maximum distance between enemy and player
    public int bulletSpeed=16000;       // bullets force
    private bool once=true;             // used to change the position of the heli
    public static bool isDrawBloodTexture1 = false;
    private Rigidbody clone;

    public GamePlay agent;              // used to access player health

    private int counter;                // count number of frames
    public int attackDistance;          // distance to start firing
    public int randfor;                 // random number generator to detect the position of the enemy from the target

	// Use this for initialization
	void Start () {

        // Both lookups run only once, so a GamePlay or Player that appears later is not picked up.
        agent = FindObjectOfType(typeof(GamePlay)) as GamePlay;
        target = GameObject.FindWithTag("Player").transform;    // search by tag the player position
        myTransform = gameObject.transform;                     // the heli object position

	}
	
	// Update is called once per frame
	void Update () {

        float distance1 = Vector3.Distance(target.position, myTransform.position);      // calculate the distance between the player and the heli

        // At exactly attackDistance neither branch runs, so the heli holds still for that frame.
        if (distance1 > attackDistance)      // move towards the player to a distance of attack
        {
            myTransform.position += myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;      // heli position increasing in number dependig on heli speed

            //updating the heli rotation until it faces the player
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,                                       
                Quaternion.LookRotation(target.position - myTransform.position),
                rotationSpeed * Time.deltaTime);
        }

        if (distance1 < attackDistance) //start attacking the player
        {

            Vector3 rayDirection = target.transform.position - gunEnd.transform.position;   // calculate the direction between target and the bullet end
           
            if(Physics.Raycast(gunEnd.transform.position,rayDirection, out hit, 500))  //apply a ray from the end of the bullet towards the player
            {
                
            }

            //updating the heli rotation until it faces the player
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                Quaternion.LookRotation(target.position - myTransform.position),
                 rotationSpeed * Time.deltaTime);

            // Fires only once counter has reached 30. counter is reset here and incremented at the
            // end of the frame, so shots come every 30 frames while the player stays in line.
            if (hit.transform != null && hit.transform.tag == "Player" && counter>=30) //if the player is in front of the muzzle
            {
                // If counter climbed past 39 while the player was out of line, this sighting only
                // resets counter and no shot is fired.
                if(counter<40)  //duration of the fire
                {
                    //instantiate a bullet with force equal to mass*acceleration*bullet speed
                    clone = Instantiate(bullet, MuzzlePos.position, MuzzlePos.rotation) as Rigidbody;
                    clone.AddForce(rayDirection.normalized * bulletSpeed);

                    //instantiate a muzzel texture
                    GameObject c = Instantiate(Muzzle, MuzzlePos.transform.position, MuzzlePos.transform.rotation) as GameObject;
                    Destroy(c, 0.1f);

                    // This is static, so any heli that sets it changes it for every reader.
                    isDrawBloodTexture1 = true;
                    if (!GamePlay.isPause)      //if the player is not in pause mode
                    {
                        // Damage is taken when the shot is fired, not when the bullet lands: 5 per
                        // shot, every 30 frames.
                        agent.playerHealth -= 5;    //player health decrease 5
                    }

                    
                }

                counter = 0;

            }
            
            if (distance1 > apartDistance)  //if distance between player and the heli is greater than apart distance
            {
                //then move towards the player froward in the z axix
                myTransform.position += myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;
                

            }
            else     // if the distance in between player and  heli is less than apart distance then move other way around from the player
            {
                
                if (randfor == 0)       //randmo number that reposition the heli from player
                {
                    //move toward right first after that move in the z axix
                    myTransform.position += myTransform.right * moveSpeed * runningSpeedFactor * Time.deltaTime;
                    // The extra forward or backward step only happens between 50 and 200 units.
                    // Outside that band the heli only strafes.
                    if (distance1 > 50 && distance1 < 200)
                    {
                        myTransform.position += myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;
                    }

                }
                else if (randfor == 1)
                {
                    //move towards the left sides
                     myTransform.position -= myTransform.right * moveSpeed * runningSpeedFactor * Time.deltaTime;
                     if (distance1 > 50 && distance1 < 200)
                     {
                         myTransform.position -= myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;
                     }
                }
                else if (randfor == 2)
                {
                    //move towards the right sides and z axix
                    myTransform.position += myTransform.right * moveSpeed * runningSpeedFactor * Time.deltaTime;
                    if (distance1 > 50 && distance1 < 200)
                    {
                        myTransform.position -= myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;
                    }
                }
                else
                {
                    //move towards the left sides and z axix
                    myTransform.position -= myTransform.right * moveSpeed * runningSpeedFactor * Time.deltaTime;
                    if (distance1 > 50 && distance1 < 200)
                    {
                        myTransform.position += myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;
                    }

                }

                // once stops a new Invoke from being queued every frame, so only one ChangeMove is
                // pending at a time.
                if(once)        // invoke changing move every 4 seconds
                {
                    once = false;
                    Invoke("ChangeMove", 4f);
                }


                
            }

            // Frames are counted only inside attack range, so firing timing pauses outside it.
            counter++;

        }

	}

    void ChangeMove()       // used to generate randon number each 4 seconds
    {
        // The integer Range excludes its max, so randfor is 0 to 3, matching the four strafe
        // branches.
        randfor = UnityEngine.Random.Range(0, 4);
        once = true;    // this make the code  to unvoke after 4 seconds
    }

}
