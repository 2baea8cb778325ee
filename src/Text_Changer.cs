/*
 * Plays a short, timed sequence of lines on a TextMesh when the object starts, changing the text
 * every two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Text_Changer : MonoBehaviour
{
    public TextMesh textdisplay;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(TextCoroutine());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The first change comes after two seconds and the last after twelve; one step blanks the
    /// text, and the final line stays on screen.
    /// </summary>
    private IEnumerator TextCoroutine()
    {
        yield return new WaitForSeconds(2);
        textdisplay.text = "Press E to Interact";
        yield return new WaitForSeconds(2);
        textdisplay.text = "Odd... where is he?";
        yield return new WaitForSeconds(2);
        textdisplay.text = "That noise, it came from the bedroom";
        yield return new WaitForSeconds(2);
        textdisplay.text = "He didn't!";
        yield return new WaitForSeconds(2);
        textdisplay.text = "";
        yield return new WaitForSeconds(2);
        textdisplay.text = "I have to find a way to help him!";
    }


}
