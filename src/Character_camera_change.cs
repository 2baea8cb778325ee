/*
 * Switches which of three cameras renders as the player moves through trigger zones. Entering a
 * zone tagged for the bedroom or the bathroom enables that room's camera alone, and leaving either
 * zone enables only the main camera. Start makes the main camera the only one enabled.
 */
using UnityEngine;

public class Character_camera_change : MonoBehaviour
{
    public Camera cam_bathroom;
    public Camera maincam;
    public Camera cam_bedroom;

    // Start is called before the first frame update
    void Start()
    {
        maincam.enabled=true;
        cam_bedroom.enabled = false;
        cam_bathroom.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Bedroomcam")
        {
            cam_bedroom.enabled = true;
            maincam.enabled = false;
            cam_bathroom.enabled=false;
        }

        if (other.gameObject.tag == "Bathroomcam")
        {
            cam_bathroom.enabled = true;
            cam_bedroom.enabled= false;
            maincam.enabled = false;
        }
    }

    /// <summary>
    /// Leaving either room zone enables only the main camera, so if two zones overlap, exiting one
    /// switches away from the room camera while the player is still inside the other.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Bedroomcam")
        {
            cam_bedroom.enabled = false;
            maincam.enabled = true;
            cam_bathroom.enabled = false;
        }

        if (other.gameObject.tag == "Bathroomcam")
        {
            cam_bathroom.enabled = false;
            cam_bedroom.enabled = false;
            maincam.enabled = true;
        }
    }


}
