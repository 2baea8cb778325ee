using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ending_wait : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Ending());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator Ending()
    {
        yield return new WaitForSeconds(10);
        SceneManager.LoadScene("menu");
    }
}
