/*
 * Drives the player with a CharacterController. The axes move and turn it, X and Z change its
 * speed, and Space fires two napalm bullets per frame from SpawnPoint and SpawnPoint2. Contact
 * with an enemyProjo-tagged object makes LaserUpdate spin the player until the spin dies out. The
 * static AmmoCount is shared with NapalmBarrel.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class MoveAround : MonoBehaviour {
	
	public float speed = 70f;
	public float rotateSpeed = 5f;
	public static int AmmoCount  = 250;
	public static int GlobalCount  = 10;
	public int FrameRate = 50;
	public static bool ghost = false;
	 public Transform bullitPrefab;
	public int EnemyCount = 10;
	public float tumbleSpeed = 800;
	public float decreaseTime = 0.01f;
	public float decayTime = 0.1f;
	/// <summary>
	/// These are the starting tumbleSpeed, decreaseTime and decayTime, restored when a spin ends.
	/// </summary>
	private float[] backup = {800, 0.01f, 0.1f};
	public static bool gotHit = false;
	
	
	// Use this for initialization
	public void Start () {
			AmmoCount = 250;
		Application.targetFrameRate = FrameRate;
 		GlobalCount = EnemyCount;
	}
	public void Awake () {
		Application.targetFrameRate = FrameRate;
	}
	public void OnControllerColliderHit (ControllerColliderHit hit){
		
		if(hit.gameObject.tag == "enemyProjo") gotHit = true;
   
  	}
    public void LateUpdate () {
    			// Each frame the spin rate drops by decreaseTime, and decreaseTime grows by
    			// decayTime, so the slowdown speeds up: 800 loses 0.01, then 0.11, then 0.21.
    			// Below 1 the values reset and gotHit clears. While ghost is true the spin holds
    			// and gotHit stays set.
    			if(gotHit)
    				if(tumbleSpeed < 1){
					tumbleSpeed = backup[0];
					decreaseTime = backup[1];
					decayTime = backup[2];
					gotHit = false;
    				}else
				if(!ghost){
 				transform.Rotate(0, tumbleSpeed * Time.deltaTime, 0, Space.World);
    				tumbleSpeed -= decreaseTime;
    				decreaseTime += decayTime;
    				}
	}
	// Update is called once per frame
	public void Update () {
		// X raises speed by 1 per frame up to 300, and Z lowers it by 2 per frame while it is
		// above 10.
		if (Input.GetKey(KeyCode.X) && speed < 300)speed += 1;
		if (Input.GetKey(KeyCode.Z) && speed > 10)speed -= 2;
		if(GlobalVar.canMove){
		
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		float curSpeed = speed * Input.GetAxis ("Vertical");
		
		// SimpleMove takes units per second and applies gravity itself.
		controller.SimpleMove(forward * curSpeed);
		
		transform.Rotate(0,Input.GetAxis ("Horizontal") * rotateSpeed,0);

		}
		// AmmoCount is clamped to 0..250 before firing; each firing frame costs 2, so a full 250
		// lasts 125 frames.
		if(AmmoCount < 0)AmmoCount = 0;
		if(AmmoCount > 250)AmmoCount = 250;
		if( AmmoCount > 0 && Input.GetKey(KeyCode.Space)){
			Transform bullet = (Transform)Instantiate( bullitPrefab, GameObject.Find("SpawnPoint").transform.position, Quaternion.identity );
			bullet.rigidbody.AddForce(transform.forward * 3000);
			 bullet = (Transform)Instantiate( bullitPrefab, GameObject.Find("SpawnPoint2").transform.position, Quaternion.identity );
			bullet.rigidbody.AddForce(transform.forward * 3000);
			AmmoCount-=2;
		}
	}
	
	public void OnGUI() {
		GUI.Box( new Rect(0,48,150,25), "Napalm:   " + AmmoCount);
	}
	public void Main()
	{
		
	}
	
	
}
