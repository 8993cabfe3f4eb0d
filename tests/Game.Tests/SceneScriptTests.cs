/*
 * Runs the fish, Bezier, effect, camera, canvas and animation scene scripts under a stepped frame
 * clock and checks what they leave behind. Each test or section calls Frames.Reset, directly or
 * through NewGrid. It then builds GameObjects with Add, wires public fields, advances time with
 * Step, and compares positions, shader values, mesh vertices and UI state. Fish builds a
 * configured fish, Near compares float lists within 0.001, and Field reads private fields by
 * reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Experimental.Director;
using UnityEngine.UI;
using Xunit;

public class SceneScriptTests
{
    /// <summary>
    /// Adds T to the GameObject of on when one is given, so several components can share an object;
    /// otherwise makes a new GameObject at (x, 0, z), and x and z are ignored when on is set.
    /// </summary>
    static T Add<T>(Component on = null, float x = 0, float z = 0) where T : Component
    {
        GameObject go = on?.gameObject ?? new GameObject();
        if (on == null) go.transform.position = new Vector3(x, 0, z);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Finds a private instance field declared on the object's runtime type, or null when there is
    /// none.
    /// </summary>
    static FieldInfo Field(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>
    /// Loops over expected only, so surplus actual values are ignored and fewer actual values than
    /// expected throws an index error.
    /// </summary>
    static void Near(float[] expected, params float[] actual) { for (int i = 0; i < expected.Length; i++) Assert.Equal(expected[i], actual[i], 0.001f); }

    static void Step(float dt, int n = 1) { for (int i = 0; i < n; i++) Frames.Step(dt); }

    /// <summary>
    /// Places a fish at (x, 0, z) with a child Animator object; only the speed curve value and the
    /// boids flag vary between calls.
    /// </summary>
    static FishGrid Fish(float x, float z, float curve, bool boids = false)
    {
        FishGrid fish = Add<FishGrid>(null, x, z);
        Add<Animator>().transform.SetParent(fish.transform);
        fish.FillBehaviourModel(new FishBehaviourModel { sensitivity = 0.9f, smellRadius = 0.25f, minSpeed = 0.2f, maxSpeed = 1.2f, turningSpeed = 360,
            isSpeedModifierEnabled = true, speedModifier = new List<float> { 0, curve, 1, curve }, curveTime = 1, boids = boids, boidWeight = 1 });
        return fish;
    }

    static Grid NewGrid()
    {
        Frames.Reset();
        Grid grid = Add<Grid>();
        grid.wSize = grid.hSize = 11;
        return grid;
    }

    [Fact]
    public void FishFleesFeedsSpawnsAndFlocks()
    {
        // The threat sits one unit below the fish on z; after 0.25 s the fish must face +z and
        // have moved from z 5 to 5.075.
        NewGrid().threats.Add(Add<Transform>(null, 4, 4));
        FishGrid fish = Fish(4, 5, 0.5f);
        FishSpine spine = Add<FishSpine>(fish);
        spine.bones = new[] { Add<Transform>() };
        Step(0.25f);
        Near(new[] { 0.4f, 1, 5.075f, Mathf.Sin(0.75f) * 15 }, fish.anger, fish.transform.forward.z, fish.gridY, spine.bones[0].localRotation.eulerAngles.y);

        Grid grid = NewGrid();
        grid.food.Add(Add<Transform>(null, 5, 5));
        fish = Fish(4, 5, 1);
        FishSpawner spawner = Add<FishSpawner>();
        (spawner.grid, spawner.count, spawner.fishPrefabs) = (grid, 3, new[] { Add<FishGrid>().gameObject });
        Step(0.5f, 3);
        FishGrid spawned = grid.fishes[4];
        // With food one unit along +x, the fish must end still at x 4.3; a spawned fish must lie
        // within z 0 to 10 of the 11 by 11 grid, with sensitivity at least 0.5.
        Assert.True(fish.transform.position.x == 4.3f && !fish.isMoving() && grid.fishes.Select(f => f.gridId).Distinct().Count() == 5 && spawned.transform.position.z is >= 0 and <= 10 && spawned.sensitivity >= 0.5f);

        NewGrid();
        FishGrid a = Fish(3, 5, 1, true);
        Fish(5, 9, 1, true);
        Fish(7, 1, 1, true);
        // Only this fish gets boidId 1; the other three keep the default id.
        Fish(9, 1, 1, true).boidId = 1;
        Step(1);
        Near(new[] { -0.0471f }, a.transform.forward.z);
    }

    [Fact]
    public void BezierFollowersAndFishPath()
    {
        Frames.Reset();
        FollowBezier template = Add<FollowBezier>();
        template.curve = Add<BezierCurve>(template);
        BezierGenerator generator = Add<BezierGenerator>();
        (generator.fishPrefab, generator.fishCount) = (template.gameObject, 2);
        FishPath path = Add<FishPath>();
        Step(1);
        // There are three followers: the template plus the two copies the generator makes.
        FollowBezier[] all = Object.FindObjectsOfType<FollowBezier>();
        FollowBezier f = all[2];
        BezierPoint[] p = f.curve.points;
        Assert.True(all.Length == 3 && f.curve.close && p.Length == 6 && p[3].position == f.curve.GetPointAt(0.5f) && f.transform.position == f.curve.GetPointAt(f.speed));
        // Point 2's handles must lie along the line from point 1 to point 3, be half a unit long,
        // and mirror each other.
        Assert.True((p[3].position - p[1].position).normalized * 0.5f == p[2].handle2 && p[2].handle1 == -p[2].handle2);
        foreach (var at in new[] { Vector3.right, 2 * Vector3.right, new Vector3(2, 0, 2) })
        {
            path.transform.position = at;
            Step(1);
        }
        // The expected path starts at the origin, where the object was made, and has no (1, 0, 0),
        // the first move.
        Assert.Equal(new[] { Vector3.zero, 2 * Vector3.right, new Vector3(2, 0, 2) }, Field(path, "path").GetValue(path));
    }

    [Fact]
    public void EffectsCamerasAndTransforms()
    {
        Frames.Reset();
        UIWaterRipples ripples = Add<UIWaterRipples>(Add<MeshRenderer>());
        ripples.Speed = 2;
        Material m = Add<FishEffectController>(Add<MeshRenderer>()).GetComponent<Renderer>().material;
        Camera main = Add<Camera>(), reflection = Add<Camera>(), fish = Add<Camera>(), fish2 = Add<Camera>();
        main.fieldOfView = 40;
        // The chained assignment gives all three scripts main as their _mainCamera, each on its
        // own camera object.
        Add<CameraImageToShader>(reflection)._mainCamera = Add<CameraToShaderFishes>(fish)._mainCamera = Add<CameraToShaderFishes>(fish2)._mainCamera = main;
        Add<CopyCamera>().cameraToCopy = main;
        Add<RenderDepth>(main);
        WaterFloater floater = Add<WaterFloater>();
        Add<waterFloater_tracker>().LineTarget = Add<Transform>(null, 3);
        Transform reset = Add<resetRotation>().transform;
        reset.rotation = Quaternion.Euler(0, 90, 0);
        MashChildPositioner mash = Add<MashChildPositioner>(Add<RectTransform>(null, 1, 3));
        mash.rotation = Quaternion.Euler(0, 0, 30);
        // Space is pressed before two steps totalling 0.75 s, and mash is moved to the origin
        // between them.
        Frames.PressKey(KeyCode.Space);
        Step(0.5f);
        mash.transform.position = Vector3.zero;
        Step(0.25f);
        Near(new[] { 0.5f, 0.3f, 0.625f, Mathf.Sin(1.75f) }, ripples.rend.material.GetFloat("_SomeFloat"), m.GetFloat("_TimeD"), m.GetFloat("_EffectLerp"), floater.transform.position.y);
        RenderTexture tex = reflection.targetTexture, fishTex = fish.targetTexture;
        Assert.Equal((540, 960, 16, 1080, 40f), (tex.width, tex.height, tex.depth, fishTex.width, Object.FindObjectOfType<CopyCamera>().GetComponent<Camera>().fieldOfView));
        Assert.True(tex == Shader.GetGlobalTexture("_GlobalReflectionTex") && fishTex == fish2.targetTexture && fishTex.filterMode == FilterMode.Point && main.depthTextureMode == DepthTextureMode.Depth);
        Assert.True(Object.FindObjectOfType<waterFloater_tracker>().transform.forward == Vector3.right && reset.rotation == Quaternion.identity);
        // After being moved to the origin, mash must be back at (1, 0, 3) with its set rotation,
        // while curPos records the origin.
        Assert.True(mash.curPos == Vector3.zero && mash.transform.position == new Vector3(1, 0, 3) && mash.transform.rotation == mash.rotation);
    }

    [Fact]
    public void CanvasTextAndButtons()
    {
        Frames.Reset();
        RectTransform canvas = Add<RectTransform>(), bg = Add<RectTransform>(), tall = Add<RectTransform>();
        canvas.sizeDelta = new Vector2(1080, 1920);
        (Add<Canvas>(canvas).worldCamera = Add<Camera>()).aspect = 0.5f;
        CanvasScaler scaler = Add<CanvasScaler>(canvas);
        scaler.referenceResolution = new Vector2(720, 1280);
        Add<CanvasAutoScaler>(canvas);
        bg.SetParent(canvas);
        bg.sizeDelta = new Vector2(500, 500);
        Add<Image>(bg).sprite = new Sprite();
        Add<AutoScaleBackground>(bg);
        tall.SetParent(canvas);
        tall.sizeDelta = new Vector2(1080, 500);
        Add<Image>(tall).sprite = Sprite.Create(null, new Rect(0, 0, 100, 200), Vector2.zero);
        Add<AutoScaleBackground>(tall);
        Text text = Add<Text>();
        (text.text, text.fontSize, text.alignment) = ("ab\ncd", 40, TextAnchor.MiddleCenter);
        Add<LetterSpacing>(text).spacing = 10;
        EmptyGraphic empty = Add<EmptyGraphic>();
        FPSCounter fps = Add<FPSCounter>(Add<Text>());
        GameObject menu = new GameObject(), place = new GameObject();
        Button tap = Add<Button>(Add<RectTransform>());
        Add<better_button>(tap).ToggleMenu = menu;
        Toggle toggle = Add<Toggle>();
        Add<better_toggle>(toggle).place1 = place;
        Step(0.25f, 4);
        // The reference height 1440 is 720 divided by the aspect 0.5; the 100 by 200 sprite keeps
        // its 1:2 shape at canvas width, giving 1080 by 2160.
        Assert.True(scaler.referenceResolution == new Vector2(720, 1440) && bg.sizeDelta == new Vector2(1920, 1920) && tall.sizeDelta == new Vector2(1080, 2160) && tap.GetComponent<RectTransform>().sizeDelta == new Vector2(1080, 1920));
        Vector3[] v = text.mesh.vertices;
        // Vertices 0 and 18 share x -22 and vertices 6 and 24 share x 2, so both text lines must
        // line up; four frames in one second read as 4.
        Assert.Equal((-22f, 2f, -22f, 2f, 0, "4"), (v[0].x, v[6].x, v[18].x, v[24].x, empty.mesh.vertices.Length, fps.GetComponent<Text>().text));
        // The menu must still show before each click; it is expected hidden only after the third
        // click, which comes 0.2 s after the second.
        foreach (float wait in new[] { 1.1f, 0.1f, 0.1f })
        {
            Assert.True(menu.activeSelf);
            tap.OnPointerClick(null);
            Step(wait, 2);
        }
        Assert.False(menu.activeSelf || place.activeSelf);
        toggle.isOn = true;
        Step(0.1f);
        Assert.True(place.activeSelf);
    }

    [Fact]
    public void AnimationScripts()
    {
        Frames.Reset();
        Animator animator = Add<Animator>();
        BottomButtonAnimator bottom = Add<BottomButtonAnimator>(animator);
        (bottom.animator, bottom.button, bottom.isHomeButton) = (animator, Add<Button>(), true);
        PlayAnimationSample sample = Add<PlayAnimationSample>(animator);
        sample.clip = new AnimationClip();
        MethodCaller caller = Add<MethodCaller>();
        Step(0.1f);
        // Unity's overloaded == makes a destroyed component equal null, so MethodCaller must be
        // gone after one frame.
        Assert.True(caller == null && animator.GetBool("Selected"));
        bottom.button.OnPointerClick(null);
        animator.ResetTrigger("Select");
        bottom.button.OnPointerClick(null);
        Assert.False(animator.GetBool("Select"));
        sample.Init();
        sample.PlayForward();
        Step(0.6f, 2);
        sample.PlayBackward();
        Step(0.25f);
        bottom.Unselect();
        // Playing 1.2 s forward and then 0.25 s back must leave the clip at 0.75 s, read from the
        // private clipPlayable field.
        Near(new[] { 0.75f, 1 }, (float)((PlayableHandle)Field(sample, "clipPlayable").GetValue(sample)).time, animator.GetFloat("Unselect"));
    }
}
