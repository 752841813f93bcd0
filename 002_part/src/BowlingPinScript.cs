/*
 * A Unity component for one bowling pin. It records where the pin spawned, and when a set calls
 * CheckPin it freezes the pin's physics and judges from its tilt, and without a moving base also
 * its drift, whether the pin fell. A fallen pin reports its number to the owning BowlingSetScript
 * and is deactivated. On collisions with other pins or the alley it plays a hit sound whose volume
 * scales with impact speed, finding the Manager by name on the first collision.
 */
using UnityEngine;

public class BowlingPinScript : MonoBehaviour
{

        private float creationTime;

        public bool destroyedAfterCollided = false;

        private bool isCollided = false;

        /// <summary>
        /// Baseline for the drift test in hasMoved. Awake takes it from the spawn position, and
        /// SetOriginalPos can replace it.
        /// </summary>
        private Vector3 originalPos;

        public BowlingSetScript bowlingSet;

        public AudioClip hitCan;

        /// <summary>
        /// Zero-based index passed to bowlingSet.Reduce; log messages show it plus one.
        /// </summary>
        private int pin_number;

        private bool hasReduce=false;

        public float lifeTime = 3f;

        private Manager manager;

        /// <summary>
        /// Per-axis drift tolerance in world units. For example, a pin that ends 0.6 from its start
        /// on x exceeds 0.5 and counts as moved.
        /// </summary>
        public Vector3 movedDetected=new Vector3(0.5f,0.5f,0.5f);


        void Awake ()
        {
                creationTime = Time.time;
                originalPos=gameObject.transform.position;
                isCollided=false;
                // Stands the pin upright at spawn so the Euler-angle tests start from zero.
                gameObject.transform.localRotation = Quaternion.identity;
        }

        public void SetPinNumber(int num)
        {
                pin_number=num;
        }

        public void ResetVars ()
        {
                // Reuses Start to restart the creation time and clear the collision flag.
                Start ();
        }

        void Start ()
        {
                creationTime = Time.time;
                isCollided = false;



        }

        public void SetOriginalPos(Vector3 pos)
        {
                originalPos=pos;
        }

        private void ResetPos()
        {
                gameObject.transform.position = originalPos;
                gameObject.transform.localRotation = Quaternion.identity;
        }

        public void CheckPin(bool hasMovingBase)
        {
			// Freezes the pin before it is judged, and it stays kinematic afterwards.
			gameObject.rigidbody.isKinematic = true;
				bool check=false;
                // With a moving base only tilt is tested; position is compared only when the base
                // is fixed.
                if(hasMovingBase)
                {
                        check=hasMovedWithMovingBase();
                }
                else
                {
                        check=hasMoved();
                }

                if(check)
                {
                        // The set is told first, then the pin is hidden.
                        bowlingSet.Reduce (pin_number);
						gameObject.SetActive(false);
                }


        }

        void Update ()
        {
        }

        private bool hasMovedWithMovingBase()
        {
                if (manager.IsTestingOnly ())
                        Debug.Log ("pin_number: " + (pin_number+1) + " ======= in pin , x angle : " + gameObject.transform.eulerAngles.x + " z angle: " + gameObject.transform.eulerAngles.z);
                // Euler angles come back in 0..360, so a small tilt one way reads near 360; z
                // counts as tilted between 3 and 350, and x between 0.5 and 359.5.
                if ((Mathf.Abs (gameObject.transform.eulerAngles.x) > 0.5 && Mathf.Abs (gameObject.transform.eulerAngles.x) < 359.5) || (Mathf.Abs (gameObject.transform.eulerAngles.z) < 350 && Mathf.Abs (gameObject.transform.eulerAngles.z) > 3)) {
                        if (manager.IsTestingOnly ())
                                Debug.Log ("pin_number: " + (pin_number+1) + " ======= in pin , x angle : " + gameObject.transform.eulerAngles.x + " z angle: " + gameObject.transform.eulerAngles.z);
                        return true;
                }

                return false;

        }

        private bool hasMoved()
        {
                // Drift past the tolerance on any one axis is enough, with no rotation check
                // needed.
                if (Mathf.Abs (originalPos.x - gameObject.transform.position.x) > movedDetected.x || Mathf.Abs (originalPos.y - gameObject.transform.position.y) > movedDetected.y ||Mathf.Abs (originalPos.z - gameObject.transform.position.z) > movedDetected.z ) {
                        if (manager.IsTestingOnly ())
                                Debug.Log ("pin_number: " + (pin_number+1) + " location moved");
                        return true;
                }

                // A z angle between 10 and 350 counts as fallen. For example, 355 is a 5 degree
                // tilt the other way and passes, while 20 fails. X is not checked on this path.
                if (Mathf.Abs (gameObject.transform.eulerAngles.z) < 350) {

                        if (Mathf.Abs (gameObject.transform.eulerAngles.z) > 10) {
                                if (manager.IsTestingOnly ())
                                        Debug.Log ("pin_number: " + (pin_number+1) + " ======= in pin , x angle : " + gameObject.transform.eulerAngles.x + "z angle: " + gameObject.transform.eulerAngles.z);
                                return true;
                        }
                }



                return false;
        }

        void OnCollisionEnter (Collision collision)
        {
				// The Manager is looked up by object name only while the field is still unset.
				if (!manager) {
						GameObject temp = GameObject.Find ("Manager");
						if (temp) {
								manager = temp.GetComponent<Manager> ();
						}
				}
                // No hit sound is played in these two levels.
                if (Application.loadedLevelName != "Bowling_dome" && Application.loadedLevelName != "Bowling_lights") {
                        if (collision.gameObject.tag == "BowlingPin" || collision.gameObject.tag == "Alley") {
								if (hitCan && manager && manager.SoundFxOn()) {
										// Volume is relative speed divided by 35, so a hit at 17.5
										// plays at half volume.
										audio.volume = collision.relativeVelocity.magnitude / 35;
										audio.PlayOneShot (hitCan);
								}
                        }
                }
        }
}
