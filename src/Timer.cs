/*
 * Runs a countdown slider that starts full. Once the camera on bedcameralookatholder is enabled,
 * it drains by minusconstant per second until it reaches 0 and then loads the statistics scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    public Slider timer;
    public float minusconstant;
    public bool start;
    public GameObject bedcameralookatholder;


    // Start is called before the first frame update
    void Start()
    {
        timer.value = 1;
        start = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (start==true)
        {
            if (timer.value<=0)
            {
                //lose screem
                timer.value = 0;
                SceneManager.LoadScene("statistics");
            }

            else if (timer.value>0)
            {
                timer.value -= minusconstant * Time.deltaTime;
            }
        }

        // The start flag latches, so disabling that camera later does not stop the drain.
        if (bedcameralookatholder.GetComponent<Camera>().enabled == true)
        {
            start= true;
        }
    }
}
