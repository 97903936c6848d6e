using UnityEngine;
// follows the camera of the active player and switches between the two players once the button has been pressed


public class Player1ActiveShow2 : MonoBehaviour
{
    /// <summary> fpsCamera camera transform of the active player
     /// </summary>
    public Transform fpsCamera;

    /// <summary> toAssign position of the active player camera
     /// </summary>
    public Vector3 toAssign;
    
    /// <summary> SH height of the screen 
     /// </summary>
    private float SH;

     /// <summary> SW width of the screen 
     /// </summary>
    private float SW;

     /// <summary> index index of the player used to check which player to be activated based on modular on two which could be zero or on
     /// </summary>
    public int index;

    /// <summary> player1 gameobject of the player1
     /// </summary>
    public GameObject player1;

     /// <summary> player2 game object of the player2
     /// </summary>
    public GameObject player2;

     /// <summary> gameP GamOlay script access it to identify the player it points to
     /// </summary>
    public GamePlay gameP;

    // Use this for initialization
   /// <summary> start function
    /// </summary>
	void Start () {
        gameP = FindObjectOfType(typeof(GamePlay)) as GamePlay;
        // Player1 is active first and pairs with the camera tagged fps2; player2 pairs with fps1.
        fpsCamera = GameObject.FindWithTag("fps2").transform;
        // Screen size is read once, so the button keeps this layout if the resolution changes
        // later.
        SH = Screen.height;
        SW = Screen.width;
        index = 0;
        player1.SetActive(true);
        player2.SetActive(false);
	}

    /// <summary> late update
     /// </summary>
    void LateUpdate()
    {
        // LateUpdate runs after every Update, so this follows the camera position of the current
        // frame.
        toAssign = fpsCamera.transform.position;
        transform.position = toAssign;
    }
	
	/// <summary> function used to change the player once the button has been pressed
	/// </summary>
	/// <returns>void</returns>
    void OnGUI()
    {
        // This needs guiSkin to hold at least 10 custom styles. The x position is always 0.
        if (GUI.Button(new Rect(SH*0f, SH*0.79f, SW*0.205f, SH*0.22f), string.Empty, gameP.guiSkin.customStyles[9]))
        {
            index++;
        }

        // Even counts select player1 and odd counts select player2. This runs on every OnGUI call,
        // not only on a click.
        if (index % 2 == 0)
        {
            fpsCamera = GameObject.FindWithTag("fps2").transform;
            player2.SetActive(false);
            player1.SetActive(true);
            // Searched again after the switch because only active objects are found, so gameP
            // follows a GamePlay that is currently active.
            gameP = FindObjectOfType(typeof(GamePlay)) as GamePlay;
        }
        else
        {
            fpsCamera = GameObject.FindWithTag("fps1").transform;
            player1.SetActive(false);
            player2.SetActive(true);
            gameP = FindObjectOfType(typeof(GamePlay)) as GamePlay;
        }
    }
	
}
