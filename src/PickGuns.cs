using UnityEngine;
// give some ammo to the guns used by pressing push button shown near the gun kit
// this script contain all the inforamtion about the kit which ammo should be filed in which gun
// if player address this gun button all the gun with specific index will be filled  


public class PickGuns : MonoBehaviour {


    /// <summary> texture pick gun texture that be used on the push botton of the pickgun
    /// </summary>
    public Texture dis;

    
    /// <summary> gunhanddle gun access gun handle script()
    /// </summary>
    private GunHanddle gunhanddle;


     /// <summary> yes bool variable control if player near by pick gun
    /// </summary>
    private bool yes;


     /// <summary> ammoused control if ammo has been added to the gun man 
    /// </summary>
    private bool ammoUsed;


     /// <summary> gun access gun script which has all the gun discription
    /// </summary>
    private Gun gun;

	// Use this for initialization
    /// <summary> start function
     /// </summary>
	void Start () {


        // FindObjectOfType finds only active objects, so gun is whichever gun is switched in right
        // now.
        gun = FindObjectOfType(typeof(Gun)) as Gun;
        gunhanddle = FindObjectOfType(typeof(GunHanddle)) as GunHanddle;
	
	}
	
	// Update is called once per frame
    /// <summary> call back function update is called once per frame
     /// </summary>
	void Update () {

	}

    
    /// <summary> once the player exits the collider the pick gun can not be used
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            yes = false;        // Cant use the pick gun here
        }
    }

    /// <summary> onTrigger yes here
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        // Stay repeats every physics step while the player is inside, so yes stays true until the
        // exit callback clears it.
        if (other.tag == "Player")
        {
            yes = true;         // can use pick gun here
        }
    }


    /// <summary> shows the push button and fills the ammo of the guns once
    /// </summary>
    void OnGUI()
    {
         
        if (yes && !ammoUsed)  // if she is in range of the pick gun and ammo is not thrown yet
        {
            Screen.showCursor = true;       // show the userface
            // The button sits on the left edge at 60% of the screen height and is 10% of the
            // screen wide and tall.
            if (GUI.Button(new Rect(0, Screen.height * 0.6f, Screen.width * 0.1f, Screen.height * 0.1f), dis))  // push button
            {
                GamePlay.gotAmmo = true;    // played got ammo


                // Saved so the player ends up holding the same gun as before the refill.
                int startGunIndex = GunHanddle.GunIndex;       // save the current index to the varaible startGunIndex


                // Each gun must be switched in before the lookup, because only the active Gun is
                // found. This is what sends the ammo to the right gun.
                gunhanddle.SwitchGun(3);            // selects gun woth instance 3
                gun = FindObjectOfType(typeof(Gun)) as Gun;     //windows onto  (Gun discpription through this script to access its clip number
                gun.Clip += 5;                      // increase it by 5

                gunhanddle.SwitchGun(4);            // selects gun woth instance 4 
                gun = FindObjectOfType(typeof(Gun)) as Gun;
                gun.Clip += 5;                      // increase it by 5

               

                gunhanddle.SwitchGun(2);              // selects gun woth instance 2
                gun = FindObjectOfType(typeof(Gun)) as Gun;
                // Guns 3 and 4 get 5 clips each; gun 2 gets 30 and gun 1 gets 12 in the ammo pack.
                gun.AmmoPack += 30;                 // ammo pack increased by 30  

                gunhanddle.SwitchGun(1);              // selects gun woth instance 1
                gun = FindObjectOfType(typeof(Gun)) as Gun;
                gun.AmmoPack += 12;                 // ammo pack increased by 12

                gunhanddle.SwitchGun(startGunIndex);           // we started from startGunIndex index,so we return back to it

                // Looked up again so the field points at the restored gun.
                gun = FindObjectOfType(typeof(Gun)) as Gun;

                yes = false;                       // yes value became false
                ammoUsed = true;                   // ammo became true
                // Deactivating the kit stops its OnGUI and triggers, so the kit is single use, as
                // ammoUsed also ensures.
                gameObject.SetActive(false);        // this gun kit  awill be desabled 

            }
        }

    }

}
