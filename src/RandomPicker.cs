/*
 * Chooses a random four-digit phone code and places one prefab for each digit. Each pick is drawn
 * from 0 to 3, Spawnerphone instantiates the matching prefab at that digit's location, and the
 * picks are then raised by one to 1 to 4. Character_inventory reads pick1 to pick4 to check the
 * digits typed on keys 1 to 4, and it activates the spawned objects when the phone is used.
 */
using UnityEngine;

public class RandomPicker : MonoBehaviour
{
    public Vector3 location1;
    public Vector3 location2;
    public Vector3 location3;
    public Vector3 location4;

    public GameObject prefab1;
    public GameObject prefab2;
    public GameObject prefab3;
    public GameObject prefab4;

    /// <summary>
    /// Assigned by Spawnerphone and shown or hidden by Character_inventory; they remain null until
    /// Start has run.
    /// </summary>
    public GameObject spawnedprefab1;
    public GameObject spawnedprefab2;
    public GameObject spawnedprefab3;
    public GameObject spawnedprefab4;

    public int pick1;
    public int pick2;
    public int pick3;
    public int pick4;

    public string stringfor1;
    public string stringfor2;
    public string stringfor3;
    public string stringfor4;

    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with int arguments excludes the maximum, so each pick is 0, 1, 2 or 3, and
        // digits may repeat.
        pick1 = Random.Range(0, 4);
        pick2 = Random.Range(0, 4);
        pick3 = Random.Range(0, 4);
        pick4 = Random.Range(0, 4);

        // Must run before the increments below, because Spawnerphone matches the picks against 0
        // to 3. For example, pick1 = 2 spawns prefab3 at location1, and pick1 then becomes 3, the
        // digit the player must type first.
        Spawnerphone();
        pick1++;
        pick2++;
        pick3++;
        pick4++;

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Each slot's pick chooses which of the four prefabs appears at that slot's location. With
    /// picks in 0 to 3, exactly one branch matches per slot. Each instance starts inactive, so the
    /// code stays hidden until the phone is used.
    /// </summary>
    public void Spawnerphone() // Runs once when started
    {
        // pick1~4 in relation to the prefab ints: 0, 1, 2, 3
        // +1 onto the pick1~4 for it to have a 1, 2, 3, 4


        if (pick1 == 0)
        {
            spawnedprefab1 = Instantiate(prefab1, location1, Quaternion.identity);
            spawnedprefab1.SetActive(false);
        }
        if (pick1 == 1)
        {
            spawnedprefab1 = Instantiate(prefab2, location1, Quaternion.identity);
            spawnedprefab1.SetActive(false);
        }
        if (pick1 == 2)
        {
            spawnedprefab1 = Instantiate(prefab3, location1, Quaternion.identity);
            spawnedprefab1.SetActive(false);
        }
        if (pick1 == 3)
        {
            spawnedprefab1 = Instantiate(prefab4, location1, Quaternion.identity);
            spawnedprefab1.SetActive(false);
        }
        if (pick2 == 0)
        {
            spawnedprefab2 = Instantiate(prefab1, location2, Quaternion.identity);
            spawnedprefab2.SetActive(false);
        }
        if (pick2 == 1)
        {
            spawnedprefab2 = Instantiate(prefab2, location2, Quaternion.identity);
            spawnedprefab2.SetActive(false);
        }
        if (pick2 == 2)
        {
            spawnedprefab2 = Instantiate(prefab3, location2, Quaternion.identity);
            spawnedprefab2.SetActive(false);
        }
        if (pick2 == 3)
        {
            spawnedprefab2 = Instantiate(prefab4, location2, Quaternion.identity);
            spawnedprefab2.SetActive(false);
        }
        if (pick3 == 0)
        {
            spawnedprefab3 = Instantiate(prefab1, location3, Quaternion.identity);
            spawnedprefab3.SetActive(false);
        }
        if (pick3 == 1)
        {
            spawnedprefab3 = Instantiate(prefab2, location3, Quaternion.identity);
            spawnedprefab3.SetActive(false);
        }
        if (pick3 == 2)
        {
            spawnedprefab3 = Instantiate(prefab3, location3, Quaternion.identity);
            spawnedprefab3.SetActive(false);
        }
        if (pick3 == 3)
        {
            spawnedprefab3 = Instantiate(prefab4, location3, Quaternion.identity);
            spawnedprefab3.SetActive(false);
        }
        if (pick4 == 0)
        { 
            spawnedprefab4 = Instantiate(prefab1, location4, Quaternion.identity);
            spawnedprefab4.SetActive(false);
        }
        if (pick4 == 1)
        {
            spawnedprefab4 = Instantiate(prefab2, location4, Quaternion.identity);
            spawnedprefab4.SetActive(false);
        }
        if (pick4 == 2)
        {
            spawnedprefab4 = Instantiate(prefab3, location4, Quaternion.identity);
            spawnedprefab4.SetActive(false);
        }
        if (pick4 == 3)
        {
            spawnedprefab4 = Instantiate(prefab4, location4, Quaternion.identity);
            spawnedprefab4.SetActive(false);
        }
    }
}
