using UnityEngine;

public class Camera_lookat_player : MonoBehaviour
{
    public Transform target;

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target);
        transform.LookAt(target, Vector3.up);
    }
}
