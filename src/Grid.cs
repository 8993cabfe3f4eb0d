using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fish area: a width x height rectangle from transform.position along x and z, sampled at
/// wSize x hSize points. Threats push fish away and food pulls them within a radius; every frame
/// it moves its registered fish.
/// </summary>
public class Grid : MonoBehaviour
{
    public float width = 10f;
    public float height = 10f;
    public int wSize = 20;
    public int hSize = 20;
    public float radius = 2f;
    public List<Transform> threats = new List<Transform>();
    public List<Transform> food = new List<Transform>();
    public List<FishGrid> fishes = new List<FishGrid>();

    private int nextGridId;

    public Vector3 center
    {
        get { return transform.position + new Vector3(width * 0.5f, 0f, height * 0.5f); }
    }

    public int AddFish(FishGrid fish)
    {
        fishes.Add(fish);
        return ++nextGridId;
    }

    /// <summary>
    /// The threat field at the sample point nearest to worldPosition: a push away from each threat
    /// closer than radius, 1 at the threat and 0 at radius; grid x, y are world x, z.
    /// </summary>
    public Vector2 GetValue(Vector3 worldPosition, int gridId)
    {
        Vector2 sample = Sample(worldPosition);
        Vector2 value = Vector2.zero;
        foreach (var threat in threats)
        {
            Vector2 away = sample - new Vector2(threat.position.x, threat.position.z);
            if (away.magnitude < radius)
            {
                value += away.normalized * (1f - away.magnitude / radius);
            }
        }
        return value;
    }

    /// <summary>
    /// The pull towards the nearest food within radius; z is that food's id (its index + 1), 0
    /// when no food is near.
    /// </summary>
    public Vector3 GetFoodValue(Vector3 worldPosition)
    {
        Vector2 sample = Sample(worldPosition);
        Vector3 value = Vector3.zero;
        float nearest = radius;
        for (int i = 0; i < food.Count; i++)
        {
            Vector2 toFood = new Vector2(food[i].position.x, food[i].position.z) - sample;
            if (toFood.magnitude < nearest)
            {
                nearest = toFood.magnitude;
                Vector2 pull = toFood.normalized * (1f - nearest / radius);
                value = new Vector3(pull.x, pull.y, i + 1);
            }
        }
        return value;
    }

    private Vector2 Sample(Vector3 worldPosition)
    {
        float cellX = width / (wSize - 1);
        float cellY = height / (hSize - 1);
        float x = Mathf.Clamp(Mathf.Round((worldPosition.x - transform.position.x) / cellX), 0, wSize - 1);
        float y = Mathf.Clamp(Mathf.Round((worldPosition.z - transform.position.z) / cellY), 0, hSize - 1);
        return new Vector2(transform.position.x + x * cellX, transform.position.z + y * cellY);
    }

    private void Update()
    {
        foreach (var fish in fishes)
        {
            fish.Move();
        }
    }
}
