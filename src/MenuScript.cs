using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public bool isQuit;
    public bool isStart;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }


    
    public void Menu_start_game()
    {
        SceneManager.LoadScene("Room");

    }

    public void gotomenu()
    {
        SceneManager.LoadScene("menu");

    }

    public void Credits()
    {
        SceneManager.LoadScene("Credits");

    }

    public void Menu_quit()
    {
        Application.Quit();

    }
}
