/*
 * Steers one fish over a shared Grid each time Move is called, which this component does not do
 * itself. Start points the fish toward the grid centre, registers it to get gridId and randomizes
 * its tuning around the inspector values. Move reads the grid's value at the fish's position:
 * above a threshold set by sensitivity the fish speeds up and turns along that value, otherwise it
 * may slow for food, and boid steering among fishes matching targetBoidId is blended in before the
 * position advances. gridX and gridY then hold its fractional cell position, and the
 * speed-modifier curve value is passed to any FishSpine.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using System.Reflection;

public class FishGrid: MonoBehaviour
{
    [HideInInspector]
    public int gridId;
    [HideInInspector]
    public Grid grid;

    [Header("Sensitivity")]
    [Range(0.01f, 0.99f)]
    public float sensitivity = 0.5f;
    [Range(0f, 1f)]
    public float sensitivityVariance;

    [Header("Smell")]
    [Range(0.1f, 1f)]
    public float smellRadius = 0.25f;
    [Range(0.0f, 1f)]
    public float smellRadiusVariance;
    [Range(1f, 10.0f)]
    public float smellStrength = 1f;
    [Range(0f, 10f)]
    public float smellStrengthVariance;

    [Range(0f, 1f)]
    public float speedVariance;
    [Header("Speed")]
    [Range(0.01f, 2f)]
    public float minSpeed = 0.2f;
    [Range(0.01f, 2f)]
    public float maxSpeed = 1;

    [Range(1, 360)]
    public int turningVariance;
    [Header("Turning")]
    [Range(1, 720)]
    public int turningSpeed = 360;

    [Header("Speed modifier")]
    public bool isSpeedModifierEnabled = true;
    public AnimationCurve speedModifier;
    public float curveTime;

    [HideInInspector]
    public float speedModifierOffset;
    [HideInInspector]
    public float anger;

    [HideInInspector]
    public float speed = 1;

    [Header("Boids")]
    public bool boids = true;
    [Range(0f, 10f)]
    public float boidWeight = 1;
    public int boidId;
    public int targetBoidId;

    private Vector3 direction = new Vector3(1, 0, 0);
    
    [HideInInspector]
    [Range(0, 1)]
    public float targetAnger;

    private float t = 0;

    [Range(0, 1)]
    [HideInInspector]
    public float turning = 0.5f;

    [HideInInspector]
    public float gridX = 0;
    [HideInInspector]
    public float gridY = 0;
    
    private float foodTime = 0;
    private int foodId = 0;

    // Use this for initialization
    private void Start()
    {
        if (grid == null)
        {
            grid = FindObjectOfType<Grid>();
        }
        
        // Faces the fish horizontally toward grid.center; grid must be assigned or found by here,
        // as it is dereferenced without a check.
        direction = grid.center - transform.position;
        direction.y = 0;
        direction.Normalize();
        transform.forward = direction;

        // The id returned by AddFish is what Move passes back to GetValue and uses to exclude this
        // fish from its own boid sums.
        gridId = grid.AddFish(this);

        // Each tuning value is redrawn within ±variance of its inspector value, clamped to its
        // allowed range; e.g. sensitivity 0.5 with variance 0.2 becomes a random value in [0.3,
        // 0.7].
        sensitivity = Random.Range(Mathf.Max(0.01f, sensitivity - sensitivityVariance), Mathf.Min(1, sensitivity + sensitivityVariance));
        smellRadius = Random.Range(Mathf.Max(0.1f, smellRadius - smellRadiusVariance), Mathf.Min(1, smellRadius + smellRadiusVariance));
        smellStrength = Random.Range(Mathf.Max(0, smellStrength - smellStrengthVariance), Mathf.Min(10, smellStrength + smellStrengthVariance));
        minSpeed = Random.Range(Mathf.Max(0.01f, minSpeed - speedVariance), Mathf.Min(2, minSpeed + speedVariance));
        maxSpeed = Random.Range(Mathf.Max(0.01f, maxSpeed - speedVariance), Mathf.Min(2, maxSpeed + speedVariance));
        // Both bounds are ints here, so Unity's integer Random.Range excludes the upper bound: 360
        // with variance 10 yields 350 to 369.
        turningSpeed = Random.Range(Mathf.Max(1, turningSpeed - turningVariance), Mathf.Min(720, turningSpeed + turningVariance));

        // A random phase within one curve period, so fishes sample the curve at different points.
        speedModifierOffset = Random.value * curveTime;
    }

    public void Move()
    {
        // if no animator is provided return
        if (GetComponentInChildren<Animator>() == null)
        {
            return;
        }

        Vector2 value = grid.GetValue(transform.position, gridId);

        // Values whose magnitude exceeds 1 - sensitivity trigger hunting. With sensitivity 0.7 the
        // threshold is 0.3; a magnitude of 0.5 gives anger 0.2, a speed 0.2 of the way from the
        // lower to the higher speed, and turning 0.2 / 0.3 ≈ 0.67.
        float enemyValue = 1 - sensitivity;
        anger = (value.magnitude > enemyValue ? Mathf.Min(1.0f, value.magnitude - enemyValue) : 0);

        // Min and Max keep the interpolation valid even when minSpeed was randomized above
        // maxSpeed.
        speed = Mathf.Min(minSpeed, maxSpeed) + (anger * (Mathf.Max(minSpeed, maxSpeed) - Mathf.Min(minSpeed, maxSpeed)));

        turning = (value.magnitude > enemyValue ? Mathf.Min(1.0f, (value.magnitude - enemyValue) / enemyValue) : 0);

        Vector3 food = grid.GetFoodValue(transform.position);
        
        // hunting
        if (value.magnitude > enemyValue)
        {
            // Hunting resets the food timer, so a fish that had stopped at food moves again.
            foodTime = 0;

            var foodValue = new Vector3(value.x, 0, value.y);

            if (foodValue.magnitude > 0)
            {
                var targetVector = foodValue.normalized;

                var startRotation = Quaternion.LookRotation(direction, Vector3.up);
                var endRotation = Quaternion.LookRotation(targetVector, Vector3.up);

                // Turn rate grows with turning squared: turning 0.67 and turningSpeed 360 allow
                // about 160 degrees per second.
                var newDirection = Quaternion.RotateTowards(startRotation, endRotation, turning * turning * turningSpeed * Time.deltaTime);

                transform.rotation = newDirection;
                // direction is kept flat and unit length because it is both the base for boid
                // steering and the movement vector below.
                direction = transform.forward;
                direction.y = 0;
                direction.Normalize();
            }
        }
        else if (food.z != 0)
        {
            // food.z carries a food id, and switching to new food restarts the timer.
            if (food.z != foodId)
            {
                foodTime = 0;
                foodId = (int)food.z;
            }
            Vector2 foodPull = new Vector2(food.x, food.y);
            // While food pulls, speed becomes the pull's strength capped at 1 times maxSpeed,
            // replacing the anger-based speed.
            speed = Mathf.Min(1, foodPull.magnitude) * maxSpeed;

            // After a full second on the same food id, the foodTime < 1 check below stops
            // translation and isMoving reports false.
            foodTime += Time.deltaTime;
        }
        else
        {
            foodTime = 0;
        }

        // boids
        var numFishes = grid.fishes.Count;
        // Boid steering needs at least one other fish; only fishes whose boidId equals this fish's
        // targetBoidId contribute.
        if (boids && numFishes > 1)
        {
            var alignment = Vector3.zero;
            foreach (var item in grid.fishes)
            {
                if (item.boidId == targetBoidId)
                {
                    alignment += item.transform.forward;
                }
            }
            // The sum includes this fish's own heading when its boidId matches; Normalize
            // afterwards keeps only the average's heading.
            alignment = alignment / (numFishes - 1);
            alignment.y = 0;
            alignment.Normalize();
            
            var center = Vector3.zero;
            foreach (var item in grid.fishes)
            {
                if (item.gridId != gridId && item.boidId == targetBoidId)
                {
                    center += item.transform.position;
                }
            }
            // center becomes the mean position of the other matching fishes, then a flat unit
            // vector pointing toward it.
            center = center / grid.fishes.Count(item => item.gridId != gridId && item.boidId == targetBoidId);
            center = center - transform.position;
            center.y = 0;
            center.Normalize();

            var separation = Vector3.zero;
            foreach (var item in grid.fishes)
            {
                if (item.gridId != gridId && item.boidId == targetBoidId)
                {
                    var r = transform.position - item.transform.position;
                    r.y = 0;
                    var distance = Mathf.Min(smellRadius, r.magnitude);
                    r.Normalize();
                    // Each neighbour pushes away with weight 1 - distance / smellRadius: with
                    // smellRadius 0.25, one 0.1 away adds 0.6, one at or beyond 0.25 adds nothing.
                    separation += r * (1- (distance / smellRadius));
                }
            }
            
            // Separation counts twice as much as cohesion and alignment; boidWeight and deltaTime
            // scale how fast the heading bends.
            direction += (separation * 1f + center * 0.5f + alignment * 0.5f) * boidWeight * Time.deltaTime;
            direction.y = 0;
            direction.Normalize();

            transform.forward = direction;
        }

        // hunt & boids
        // moving is done in fish because calculating path was a headache
        if (foodTime < 1f)
        {
            // Distance per frame is direction × deltaTime × speed × the current curve value.
            transform.position += direction * Time.deltaTime * speed * GetSpeedModifier();
        }

        // resolve z to y due to the coordinate system
        gridX = ((transform.position.x - grid.transform.position.x) / grid.width) * (grid.wSize - 1);
        // Both map the offset from the grid origin to a fractional cell index: width 10, wSize 11
        // and an x offset of 5 give gridX 5.
        gridY = ((transform.position.z - grid.transform.position.z) / grid.height) * (grid.hSize - 1);

        if (GetComponent<FishSpine>() != null)
        {
            // FishSpine.Move receives a freshly sampled curve value from GetSpeedModifier.
            GetComponent<FishSpine>().Move(GetSpeedModifier());
        }
    }

    public float GetSpeedModifier()
    {
        if (isSpeedModifierEnabled)
        {
            // The curve is sampled at a phase in [0, 1): with curveTime 2, offset 0.5 and 3 s of
            // real time, (3.5 / 2) % 1 gives 0.75. Real time keeps the cycle running even when
            // Time.timeScale is 0.
            return speedModifier.Evaluate(((Time.realtimeSinceStartup + speedModifierOffset) / curveTime) % 1);
        }
        else
        {
            return 1;
        }
    }

    public bool isMoving()
    {
        // True while the fish has not spent a full second on one food and its speed exceeds 0.01.
        return foodTime < 1f && speed > 0.01f;
    }

    // Gizmos in editor for debugging fish properties
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, smellRadius);
    }

    public void FillBehaviourModel(FishBehaviourModel fishBehaviour)
    {
        // Copies every public field of this component that has a same-named field on the model, so
        // model field names and types must match these.
        var fields = GetType().GetFields();
        foreach (var field in fields)
        {
            var modelField = fishBehaviour.GetType().GetField(field.Name);
            if (modelField != null)
            {
                var newValue = fishBehaviour.GetType().GetField(field.Name).GetValue(fishBehaviour);
                // List to AnimationCurve Method
                if (field.FieldType == typeof(AnimationCurve))
                {
                    // Model curves are stored as List<float> and rebuilt here through
                    // ReadFromList.
                    var list = (List<float>)newValue;
                    AnimationCurve curve = new AnimationCurve();
                    curve.ReadFromList(list);
                    field.SetValue(this, curve);
                }
                else
                {
                    field.SetValue(this, newValue);
                }
            }
        }

        var spine = GetComponent<FishSpine>();
        if (spine != null)
        {
            // The spine is filled from the same model right after this component.
            spine.FillBehaviourModel(fishBehaviour);
        }
    }
}
