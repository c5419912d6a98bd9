/*
 * Spawns a random area prefab each time an object tagged area touches this trigger, never
 * repeating the prefab spawned just before.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject[] Area;
    public GameObject PosInstance;
    int lastArea = 0;
    bool _random = true;
    // Use this for initialization
    void Start()
    {
        lastArea = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "area")
        {
            Vector3 posInstance = PosInstance.transform.position;
            int randomArea = 0;
            // Redraws until the index differs from the last one; Random.Range with ints excludes
            // Area.Length, and lastArea starting at 0 keeps index 0 out of the first pick.
            while (_random)
            {
                randomArea = Random.Range(0,Area.Length);
                if (randomArea != lastArea)
                {
                    _random = false;
                }
            }
            _random = true;
            lastArea = randomArea;
            // Only the height comes from PosInstance, because x and z are forced to 0.
            posInstance.z = 0;
            posInstance.x = 0;
            Instantiate(Area[randomArea],posInstance, Quaternion.identity);
            
         }
    }
}
