/*
 * Drives the player's interactions with the room through trigger contacts and the E key: taking a
 * key that unlocks the door animator, taking a fire extinguisher to hit the door, toggling a note,
 * reaching scene-changing zones, and typing a four-digit code at a phone. The code comes from the
 * RandomPicker on Phonescriptholder, whose pick1 to pick4 Update compares against the digits in
 * keyHistory. Trigger callbacks set flags such as atdoor, caninteractfe and readyforinputs, and
 * Update and Damagedoor act on them in later frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Character_inventory : MonoBehaviour
{
    public bool key;
    public GameObject keyobject;
    public bool keyused;
    public bool canpickup;
    public GameObject Note;
    public bool noteactive;
    public float minitimer;

    //Fire extinguisher
    public bool fireextinguisher;
    public GameObject fireextinguisher_obj;
    public GameObject holder_fireextinguisher;

    //Note bar
    public GameObject particleholder;
    public GameObject sbar;

    //Door damage

    public Animator door;
    public bool atdoor;

    public float maxhit;
    public float takeawayhit;
    public float addtohit;
    public float currenthit;

    public bool caninteractfe;
    public bool readytohit;

    public GameObject hitdoortext;

    public GameObject phoneobjnote;
    public GameObject phonehandleobj;
    public GameObject Phonescriptholder;
    public bool readyforinputs;

    public bool correct1;
    public bool correct2;
    public bool correct3;
    public bool correct4;

    [SerializeField]
    private List<int> keyHistory;


    void Start()
    {
        keyHistory = new List<int>();
        noteactive = false;
        Note.SetActive(false);
        sbar.SetActive(false);

        maxhit= 1f;
        takeawayhit = 0.05f;
        addtohit = 0.1f;
        currenthit = 0;

        correct1 = false;
        correct2 = false;
        correct3 = false;
        correct4 = false;
    }

    private void Update()
    {
        // Counts down the note toggle cooldown and clamps it at exactly 0, which the equality
        // checks in OnTriggerStay depend on.
        minitimer -= Time.deltaTime;
        if (minitimer <= 0)
        {
            minitimer = 0;
        }

        RandomPicker finalspawner = Phonescriptholder.GetComponent<RandomPicker>();

        // Input.GetKeyDown with a string takes a key name, so pick1 = 3 asks for the key named
        // "3"; this branch only logs.
        if (readyforinputs == true && Input.GetKeyDown(finalspawner.pick1.ToString()))
        {
            UnityEngine.Debug.Log("Alpha needs pressing");
        }

        // We need 4 bools to be triggered before we can continue with the rescue, if all bools are true then do this
        if (correct1 == true && correct2 == true && correct3 == true && correct4 == true)
        {
            SceneManager.LoadScene("callwin");
        }

        // Keyhistory, the inputs the character puts in themself with keyboard
        if (Input.GetKeyDown(KeyCode.Alpha1) && readyforinputs==true)
        {
            // Digits are recorded only once the phone has been used, and they are checked below in
            // the same frame.
            keyHistory.Add(1);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2) && readyforinputs == true)
        {
            keyHistory.Add(2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3) && readyforinputs == true)
        {
            keyHistory.Add(3);
        }
        if (Input.GetKeyDown(KeyCode.Alpha4) && readyforinputs == true)
        {
            keyHistory.Add(4);
        }

        // Combination stuff (keyHistory), a wrong digit clears it so the code is typed again from its first digit
        if (keyHistory.Count > 0 && keyHistory[0] == finalspawner.pick1)
            {

                // For a code 3,1,4,2, typing 3 then 1 sets correct1 and correct2, while typing 3
                // then 2 clears the list. The next digit is then read as position one again.
                // Clearing the list leaves earlier correct flags true, because Update only ever
                // sets them to true.
                correct1 = true;

            }
            else if (keyHistory.Count > 0)
            {
                keyHistory.Clear();
            }
            if (keyHistory.Count > 1 && keyHistory[1] == finalspawner.pick2)
            {

                correct2 = true;

            }
            else if (keyHistory.Count > 1)
            {
                keyHistory.Clear();
            }
            if (keyHistory.Count > 2 && keyHistory[2] == finalspawner.pick3)
            {

                correct3 = true;

            }
            else if (keyHistory.Count > 2)
            {
                keyHistory.Clear();
            }
            if (keyHistory.Count > 3 && keyHistory[3] == finalspawner.pick4)
            {

                correct4 = true;
            }
            else if (keyHistory.Count > 3)
            {
                keyHistory.Clear();
            }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Door")
        {
            atdoor = true;
        }

        if (other.gameObject.tag == "FireExtinguisher")
        {
            caninteractfe = true;
            hitdoortext.SetActive(true);
        }
    }

    /// <summary>
    /// Runs for every overlapping collider on each physics step, so E is read as held with GetKey
    /// rather than as a single press, and the branches below can fire repeatedly while the key is
    /// held.
    /// </summary>
    private void OnTriggerStay(Collider other)
    { 
        if (key == true && atdoor)
        {
            // Sets the door's unlocked parameter on every stay callback once the key is held and
            // the player is at the door, with no E press needed.
            door.SetBool("unlocked", true);
            UnityEngine.Debug.Log("got key?");
        }

        if (Input.GetKey(KeyCode.E) && other.gameObject.tag == "phone")
        {
            phoneobjnote.SetActive(true);
            phonehandleobj.SetActive(true);
            RandomPicker spawner = Phonescriptholder.GetComponent<RandomPicker>();

            spawner.spawnedprefab1.SetActive(true);
            spawner.spawnedprefab2.SetActive(true);
            spawner.spawnedprefab3.SetActive(true);
            spawner.spawnedprefab4.SetActive(true);
            // Enables code entry in Update; leaving a trigger hides the code prefabs but does not
            // set this back to false.
            readyforinputs = true;

        }

        if (Input.GetKey(KeyCode.E))
        {
            if (fireextinguisher==true && atdoor)
            {
                UnityEngine.Debug.Log("called to hit door");
                // A coroutine starts on each stay callback while E is held, but Damagedoor does
                // nothing unless readytohit is set, which allows one hit per second.
                StartCoroutine(Damagedoor());
            }
        }

        if (Input.GetKey(KeyCode.E) && other.gameObject.tag == "savehim")
        {
            SceneManager.LoadScene("saved");
            UnityEngine.Debug.Log("Saved");
        }

        if (other.gameObject.tag =="deathzone")
        {
            SceneManager.LoadScene("deathzone");
        }

        // Does not depend on the current collider's tag, because caninteractfe from OnTriggerEnter
        // is enough; clearing it here makes the pickup run once.
        if (Input.GetKey(KeyCode.E) && caninteractfe==true)
        {
            fireextinguisher = true;
            Destroy(fireextinguisher_obj);
            caninteractfe = false;
            holder_fireextinguisher.SetActive(true);
            readytohit = true;

        }




        if (other.gameObject.tag == "Key")
        {
            canpickup = true;
        

            if(Input.GetKey(KeyCode.E) && canpickup) 
            {
                if (other.gameObject.tag == "Key")
                {
                    key = true;
                    Destroy(keyobject);
                    canpickup = false;
                } 
            }

        }


        if(other.gameObject.tag == "Book" ) 
        {
            // GetKey stays true while E is held, so the 2-second cooldown keeps a single press
            // from opening and then closing the note on later callbacks.
            if (Input.GetKey(KeyCode.E) && noteactive == false && minitimer == 0)
            {
                noteactive = true;
                Note.SetActive(true);
                minitimer = 2;
                Destroy(particleholder);
                sbar.SetActive(true);
            }
            else
            if (Input.GetKey(KeyCode.E) && noteactive == true && minitimer == 0)
            {
                noteactive = false;
                Note.SetActive(false);
                minitimer = 2;
                sbar.SetActive(false);
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        {
            if (other.gameObject.tag == "Door")
            {
                atdoor = false;
            }
            // Any trigger exit, whatever its tag, hides the note, the bar, the phone note and the
            // four code prefabs.
            canpickup = false;
            Note.SetActive(false);
            sbar.SetActive(false);
            phoneobjnote.SetActive(false);
            RandomPicker spawner = Phonescriptholder.GetComponent<RandomPicker>();
            spawner.spawnedprefab1.SetActive(false);
            spawner.spawnedprefab2.SetActive(false);
            spawner.spawnedprefab3.SetActive(false);
            spawner.spawnedprefab4.SetActive(false);
        }
    }

    private IEnumerator Damagedoor()
    {
            if (readytohit)
            {
                readytohit = false;
                // Health is an integer parameter on the door Animator; each hit lowers it by one
                // and fires the hit trigger.
                door.SetInteger("Health", door.GetInteger("Health") - 1);

                door.SetTrigger("hit");

                yield return new WaitForSeconds(1);

                readytohit=true;

                // Checked after the one-second wait; once Health is below 150 the held
                // extinguisher is hidden, although readytohit has already been set again.
                if (door.GetInteger("Health")<150)
                {
                    UnityEngine.Debug.Log("Test_Work to remove FE");
                    holder_fireextinguisher.SetActive(false);

                }

            }
    }
}
