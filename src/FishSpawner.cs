/*
 * Spawns count fishes from randomly chosen prefabs at Start, scattered over the grid's XZ
 * rectangle starting at its transform. Each gets a sensitivity in [0.5, 0.99], which
 * FishGrid.Start later varies further, and this grid, so it need not search for one.
 */
using UnityEngine;

public class FishSpawner: MonoBehaviour
{
    public Grid grid;
    public GameObject[] fishPrefabs;
    public int count = 10;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < count; i++)
        {
            GameObject fishPrefab = fishPrefabs[Random.Range(0, fishPrefabs.Length)];
            GameObject fishObject = Instantiate(fishPrefab);
            fishObject.transform.position = grid.transform.position + new Vector3(Random.value * grid.width, 0, Random.value * grid.height);
            FishGrid fish = fishObject.GetComponent<FishGrid>();
            fish.sensitivity = Random.value * 0.49f + 0.5f;
            float randomOffset = Random.value;
            // One random offset drives both values, so a fish set to turn more is also set faster.
            fish.turning = 0.2f + randomOffset* 0.8f;
            fish.speed = 0.5f + randomOffset * 0.5f;
            fish.grid = grid;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
