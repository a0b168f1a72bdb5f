/*
 * Drives a networked helicopter. On Start, every instance registers its GameObject in the shared
 * NetworkInfo.players list. Only the local player's instance reads input: holding Jump plays the
 * rotor animation and lifts the body, while the movement axes add velocity and set the spin. The
 * music pitch and the distance label then follow the body's z velocity and z position.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class HeliController : NetworkBehaviour {
    public Transform tailRotor;
    public Transform topRotor;
    private Rigidbody rb;
    private new Animation animation;
    private Text distanceText;
    private GameObject firstPerson;
    private GameObject thirdPerson;
    private AudioSource music;
    
	void Start () {
        rb = GetComponent<Rigidbody>();
        animation = GetComponent<Animation>();
        // Every instance starts at the world origin, so the displayed distance is measured from z
        // = 0.
        transform.position = Vector3.zero;

        firstPerson = transform.Find("First Person").gameObject;
        thirdPerson = transform.Find("Third Person").gameObject;

        NetworkInfo.players.Add(this.gameObject);

        if (isLocalPlayer) {
            distanceText = GameObject.Find("DistanceText").GetComponent<Text>();
            music = GameObject.Find("BGMusic").GetComponent<AudioSource>();
        } else {
            // Remote players' camera rigs are turned off, so only the local player's cameras stay
            // active.
            firstPerson.SetActive(false);
            thirdPerson.SetActive(false);
        }
	}
    
	void Update () {
        if (isLocalPlayer) {
            if (Input.GetButtonDown("Jump")) {
                animation.Play();
            } else if (Input.GetButtonUp("Jump")) {
                animation.Stop();
            }

            if (Input.GetButton("Jump")) {
                // Velocity grows by 0.3 along the body's up axis for each frame that Jump is held.
                rb.velocity += transform.up * 0.3f;
            }

            if (Input.GetButtonDown("Toggle Camera")) {
                if (firstPerson.activeSelf) {
                    firstPerson.SetActive(false);
                    thirdPerson.SetActive(true);
                } else {
                    thirdPerson.SetActive(false);
                    firstPerson.SetActive(true);
                }
            }
            
            rb.velocity += transform.forward * Input.GetAxis("Vertical") * 0.1f;
            rb.velocity += transform.right * Input.GetAxis("Horizontal") * 0.1f;
            
            // Angular velocity is assigned rather than added, so spinning stops as soon as the
            // Rotate axis returns to zero.
            rb.angularVelocity = transform.up * Input.GetAxis("Rotate") * 0.5f;

            // Pitch is z velocity divided by 10 and then clamped to 0–1. For example, a z velocity
            // of 6 gives pitch 0.6, 15 gives 1, and reversing gives 0.
            music.pitch = (rb.velocity.z / 10);
            if (music.pitch > 1) {
                music.pitch = 1;
            } else if (music.pitch < 0) {
                music.pitch = 0;
            }

            Debug.Log(rb.velocity.z / 10);
            distanceText.text = "Distance: " + (int)transform.position.z + "m";
        }
    }
}
