using System.Collections.Generic;

/// <summary>
/// Behaviour settings copied into FishGrid fields of the same name; speedModifier is a list of
/// time, value pairs turned into an AnimationCurve.
/// </summary>
public class FishBehaviourModel {
    public float sensitivity;
    public float sensitivityVariance;
    public float smellRadius;
    public float smellRadiusVariance;
    public float smellStrength;
    public float smellStrengthVariance;
    public float speedVariance;
    public float minSpeed;
    public float maxSpeed;
    public int turningVariance;
    public int turningSpeed;
    public bool isSpeedModifierEnabled;
    public List<float> speedModifier;
    public float curveTime;
    public bool boids;
    public float boidWeight;
    public int boidId;
    public int targetBoidId;
}
