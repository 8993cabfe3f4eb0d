// The host's part of the Unity player: builds the first scene's objects and runs the frame loop in real
// time until Ctrl-C or the number of seconds given as the first argument.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Globalization;
using System.Threading;
using Assets.Code.Analytics;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        // The first argument is read with the invariant culture, so "2.5" works in any locale.
        // With no argument the loop runs until Ctrl-C; text that is not a number throws
        // FormatException.
        double seconds = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : double.PositiveInfinity;
        bool quit = false;
        // Setting e.Cancel keeps the process alive, so the loop ends normally and the current
        // window is logged and Frames.Quit still runs.
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; quit = true; };
        // Every later scene load rebuilds the scene objects the same way as the first one.
        Frames.SceneLoaded += () => BuildScene();
        BuildScene();
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        while (!quit && clock.Elapsed.TotalSeconds < seconds)
        {
            double now = clock.Elapsed.TotalSeconds;
            // The delta is the wall time since the previous step. The sleep below makes each frame
            // about 15 ms plus the step's own time.
            Frames.Step((float)(now - last));
            last = now;
            Thread.Sleep(15);
        }
        AWindow current = Singleton<WindowManager>.Get.Current();
        Debug.Log("Current window: " + (current == null ? "none" : current.GetType().Name));
        Frames.Quit();
    }

    /// <summary>The first scene: cameras, the canvas, GlobalManager with its parts, and GameLoop.</summary>
    public static GameLoop BuildScene()
    {
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        Camera uiCamera = new GameObject("UICamera").AddComponent<Camera>();

        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
        scaler.referenceResolution = new Vector2(1080, 1920);

        GameObject global = new GameObject("GlobalManager");
        GlobalManager manager = global.AddComponent<GlobalManager>();
        manager.appsFlyer = global.AddComponent<AppsFlyerAnalytics>();
        manager.CanvasScaler = scaler;
        manager.UICamera = uiCamera;
        SpriteController sprites = manager.spriteController = global.AddComponent<SpriteController>();
        // The inspector's art: a blank placeholder for each sprite and sound.
        sprites.rarities = new List<SpriteController.RarityDesc> { new SpriteController.RarityDesc { id = 1 }, new SpriteController.RarityDesc { id = 2 } };
        // The controller is prepended so its own Sprite fields load by bare field name. Each
        // rarity adds its id: a Sprite field "icon" on rarity 2 loads "icon2". For the controller
        // the "as" gives null, and the null id adds nothing to the name.
        foreach (object o in sprites.rarities.Prepend<object>(sprites))
            foreach (FieldInfo f in o.GetType().GetFields())
                if (f.FieldType == typeof(Sprite)) f.SetValue(o, Resources.Load<Sprite>(f.Name + (o as SpriteController.RarityDesc)?.id));
        manager.features.Leagues = manager.features.Powerplays = manager.features.GearPresets = true;

        SoundManager sound = global.AddComponent<SoundManager>();
        // Four pooled effect sources, plus a separate looping music source.
        sound.sources = new AudioSource[4];
        for (int i = 0; i < sound.sources.Length; i++) sound.sources[i] = global.AddComponent<AudioSource>();
        sound.musicSource = global.AddComponent<AudioSource>();
        sound.musicSource.loop = true;
        foreach (FieldInfo f in typeof(SoundManager).GetFields())
            if (f.GetValue(sound) is SoundManager.MangoSound s) s.clip = Resources.Load<AudioClip>(f.Name);
        manager.soundManager = sound;

        PowerPlayManager powerplays = global.AddComponent<PowerPlayManager>();
        powerplays.cleansePrefab = Resources.Load<GameObject>("Powerplays/CleanseVfx");
        powerplays.enlargementPrefab = Resources.Load<GameObject>("Powerplays/EnlargementVfx");
        powerplays.freezeVfxPrefab = Resources.Load<GameObject>("Powerplays/FreezeVfx");
        manager.powerPlayManager = powerplays;

        return new GameObject("GameLoop").AddComponent<GameLoop>();
    }
}
