using UnityEngine;
// this class control all the situations of the heli when it gets collided with the rocket
// such as it will stop the attack movement control coded in the HeliActivationAttack class
// and it will make it fall down on the earth with rotation, fire and smoke


public class HeliDestroy : MonoBehaviour {

     /// <summary> heliattack attack script of the heli, disabled once the heli is hit
     /// </summary>
    public HeliActivationAttack heliattack;


    private int counter;


    /// <summary> heliHit bool that announce that the heli is hit and heli falling down
     /// </summary> 
    public bool heliHit;
     /// <summary> hitted bool make the heli rotatre 
     /// </summary>
    private bool hitted;



    /// <summary> fire gameobject can be activated when the heli is hitted and it is already placed on the tail of the heli
     /// </summary> 
    public GameObject fire;

     /// <summary> forMaterial gameobejct to change the material when it is hitted
     /// </summary> 
    public GameObject forMaterial;


    /// <summary> material assigment fires mattrial that would change once it is hitted 
     /// </summary>
    public Material newone;

    /// <summary> smoke texture that be activated when the heli is hit
     /// </summary>
    public GameObject smoke;

     /// <summary> onceOnly bool to mage it only once untouchable object until it is hit by the rocket launcher
     /// </summary> 
    private bool onceOnly;

    /// <summary> apachiCount counter used to count the apachi ,that will be used by the post score script to count the all apachi together that player destroyed
     /// </summary>
    private int apachiCount;
	// Use this for initialization
	/// <summary> start function
     /// </summary> 
	void Start () {

        fire.SetActive(false);      // fire must be inactivative
        heliHit = false;            //heli hit is set to false
        onceOnly = true;            //once only is set to true

	}
	
	// Update is called once per frame
    /// <summary> updateing the rotation of the object
     /// </summary>
	void Update () {



        if (hitted)     // once the heli is falling down the rotation activated
        {
            // Rates are in degrees per second, so the spin does not depend on frame rate: 100
            // around up and 50 around right.
            transform.Rotate(Vector3.up, 100 * Time.deltaTime);     
            transform.Rotate(Vector3.right, 50 * Time.deltaTime);
        }
	}

    /// <summary> function to check the heli collision desroyment
     /// </summary>
    /// <param name="other">collider of the rocket launcher
    /// </param>
    void OnCollisionEnter(Collision other)
    {
        // onceOnly makes the money, the kill count and the crash setup run for the first rocket
        // only, while the heli is already falling.
        if (other.gameObject.tag == "Rocket" && onceOnly)
        {


            //---------------------------------------------- player money is increased by 500
            StatisticsAll.moneyAll += 500;


            //---------------------------------------------- control heli attack is desabled
            heliattack.enabled = false;


            //---------------------------------------------- the heli has gravity now
            gameObject.rigidbody.useGravity = true;

            //--------------------------------------------- bool value became true
            heliHit = true;



            hitted = true;  //bool used to activate rotation when it starts falling down



            fire.SetActive(true);                   // fire has been set to active now after the heli is hit 
            smoke.SetActive(true);                  // smoke has been set to active

            // Timeline after the hit: at 5 s the fire goes off and the damaged material is set, at
            // 6 s the spin stops, at 8 s drag slows the fall. They run by delay, not by call
            // order.
            Invoke("End", 6f);                      // function return the bool hitted to false    
            Invoke("Change", 5f);                   // after 5 seconds change the material to fired damge textures
            Invoke("Drags", 8f);                    //after 8 seconds add some drag to the falling heli

            // Constraints are released so the body can tumble freely while it falls.
            rigidbody.constraints = RigidbodyConstraints.None;          //rigedbody constraint has been set to none


            gameObject.tag = "tower1";           // the destroyed heli gets a new tag

            //---------------------------------------------------------------------Hieli Count
            apachiCount = PlayerPrefs.GetInt("apachi");         // the total prefs of apachi count in all the levels
            apachiCount++;                                      // increase the prefs by 1
            PlayerPrefs.SetInt("apachi", apachiCount);          // save the apachi count back to the prefs
            Debug.Log(PlayerPrefs.GetInt("apachi"));            // debug to view the count
            //---------------------------------------------------------------------Hieli Count
            onceOnly = false;

        }
    }

    void Change()
    {
        fire.SetActive(false);          // change the material of the helicopter cause of the fire and inactivate it
        forMaterial.renderer.material = newone;
    }

     void End()
     {
           hitted = false;      // rotation becmae inaccessible after 6 seconds 
     }


     void Drags()
     {
         gameObject.rigidbody.angularDrag = 5;      //drag activated after some time 
         gameObject.rigidbody.drag = 5;
     }
}
