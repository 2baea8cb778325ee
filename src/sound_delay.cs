using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class sound_delay : MonoBehaviour
{
    public AudioSource chair;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ChairSoundCoroutine());        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator ChairSoundCoroutine()
    {
        yield return new WaitForSeconds(3);
        chair.Play();


    }
}
