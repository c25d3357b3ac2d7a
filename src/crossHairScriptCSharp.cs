/*
 * Draws a crosshair texture at screen center and, while scriptforTouchEvents.canRaycast is set,
 * casts a ray through that center every frame. On a hit with no cooldown running, it fires a
 * bullet toward the hit point and starts a one-second cooldown through the static canshoot flag.
 * Targets tagged Enemy or Cube lose health from CarHealth, or from v_AIController when CarHealth
 * is absent. At zero health the target's scripts are disabled, a fire effect is queued and later
 * exploded by DestroyEnemyFunction, and the target is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using Invector;
using UnityEngine;
using UnityEngine.SceneManagement;

public class crossHairScriptCSharp : MonoBehaviour
{
	public Texture2D crosshairTexture;
	public Rect position;
	public GameObject camera;
	public Camera mycamera;
	public GameObject Smoke;
	public GameObject hitParticles;

	public GameObject exploision;
	/// <summary>
	/// Each death enqueues one effect and schedules one DestroyEnemyFunction call, so calls dequeue
	/// effects in death order.
	/// </summary>
	private Queue<GameObject> Fire = new Queue<GameObject> ();
	public GameObject bullet;

	private static bool OriginalOn = true;

	public static bool canshoot;

	void Start ()
	{
	// Centers the texture, e.g. a 1920-wide screen and 64-wide texture give 960 - 32 = 928.
	float middleWidth = Screen.width / 2 - crosshairTexture.width / 2;
	float middleHeight = Screen.height / 2 - crosshairTexture.height / 2;

	position = new Rect (middleWidth, middleHeight, crosshairTexture.width, crosshairTexture.height);

	}

	void Update ()
	{	
		mycamera = camera.GetComponent<Camera> ();
		if (scriptforTouchEvents.canRaycast) {
		Ray ray = mycamera.ScreenPointToRay (new Vector3 (Screen.width / 2, Screen.height / 2));
		Debug.DrawRay(ray.origin,ray.direction * 1000, new Color (1.0F, 0.922F, 0.016F, 1.0F));
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit) && !canshoot) {
				// The coroutine sets canshoot before its first yield, so the next frame already
				// sees the cooldown.
				StartCoroutine(InstantiateDelay());
				GameObject bullnew = Instantiate (bullet, transform.position, Quaternion.identity);
				// Aims from this object rather than the camera, at 500 units per second toward the
				// hit point.
				bullnew.GetComponent<Rigidbody>().velocity = (hit.point-transform.position).normalized*500;
				Destroy(bullnew, 1.0f);

			if (hit.collider.tag == "Enemy" || hit.collider.tag =="Cube") {
									if (hit.collider.GetComponent<CarHealth> () != null){
										hit.collider.GetComponent<CarHealth> ().CarHealthVar -= 50;
										print("the car health is "+hit.collider.GetComponent<CarHealth> ().CarHealthVar);
										GameObject spark = Instantiate (Smoke, hit.transform.position, Quaternion.identity);
			 							spark.transform.SetParent (hit.collider.gameObject.transform);
	 								// Requiring enabled stops a second hit on an already dead
	 								// target from queueing another fire and explosion.
	 								if (hit.collider.GetComponent<CarHealth> ().CarHealthVar <= 0 && hit.collider.GetComponent<CarHealth> ().enabled) {
		 					 MonoBehaviour[] scripts; //  store the scripts
		 					 scripts = hit.collider.GetComponents<MonoBehaviour>(); // get all the scripts
		 					 foreach (MonoBehaviour script in scripts) { // each script 
		 						 script.enabled = false; //  disabled them all
		 					 }
		 					 Fire.Enqueue (Instantiate (hitParticles, hit.collider.gameObject.transform.position , Quaternion.identity));
		 					 Invoke("DestroyEnemyFunction", 2f);
		 					 Destroy(hit.collider.gameObject, 3.0f);
	 						}
								}

				else if (hit.collider.GetComponent<v_AIController> () != null) {
					// At 10 per hit, a controller at 100 health dies on the tenth hit.
					hit.collider.GetComponent<v_AIController> ().currentHealth -= 10;
					if (hit.collider.GetComponent<v_AIController> ().currentHealth <= 0 && hit.collider.GetComponent<v_AIController> ().enabled) {
						MonoBehaviour[] scripts; //  store the scripts
						scripts = hit.collider.GetComponents<MonoBehaviour> (); // get all the scripts
						foreach (MonoBehaviour script in scripts) { // each script 
							script.enabled = false; //  disabled them all
						}
						Fire.Enqueue (Instantiate (hitParticles, hit.collider.gameObject.transform.position, Quaternion.identity));
						Invoke ("DestroyEnemyFunction", 2f);
						Destroy (hit.collider.gameObject, 3.0f);

							}
				}
							}
		}
	}
	}

	void DestroyEnemyFunction(){
	// The explosion spawns at the oldest stored Fire.
	GameObject explosion = Instantiate (exploision, Fire.Peek ().transform.position , Quaternion.identity);
	Destroy(explosion, 0.5f);
	Destroy(Fire.Dequeue (), 0.5f);
	}

	void DestroyAgain() {


	}
	IEnumerator InstantiateDelay()
			{	
					if (bullet.name != "bullet_normal") {
					canshoot = true;
					yield return new WaitForSeconds (1.0f);
					canshoot = false;
					} else{
						canshoot = true;
						yield return new WaitForSeconds(1.0f);
						canshoot = false;
					}
			}

void OnGUI ()
	{
		if (OriginalOn) {
			GUI.DrawTexture (position, crosshairTexture);
		}
	}

}
