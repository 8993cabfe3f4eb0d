/*
 * Checks game code built on third-party SDKs: tweens driven by the frame clock, a Play Games
 * capture response wrapper reached by reflection, the HockeyApp wrapper's log files, and AppsFlyer
 * purchase events. Each test starts with Frames.Reset, then reads results from scene objects, the
 * wrapper, the written files or AppsFlyer.trackedEvents.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Code.Analytics;
using Assets.Code.Utils.HockeyApp;
using GooglePlayGames.Native.Cwrapper;
using UnityEngine;
using Xunit;
using Status = GooglePlayGames.Native.Cwrapper.CommonErrorStatus.ResponseStatus;

public class SdkTests
{
    /// <summary>
    /// Every step is a quarter second, so Step(6) covers 1.5 s and Step(32) covers 8 s.
    /// </summary>
    static void Step(int n) { for (int i = 0; i < n; i++) Frames.Step(0.25f); }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.001f, actual.ToString());

    [Fact]
    public void TweensMoveYoyoAndPlayASequenceOfFourLoops()
    {
        Frames.Reset();
        Basics basics = new GameObject().AddComponent<Basics>();
        (basics.cubeA, basics.cubeB) = (new GameObject().transform, new GameObject().transform);
        basics.cubeA.position = basics.cubeB.position = new Vector3(1, 0, 0);
        Transform target = new GameObject().transform;
        new GameObject().AddComponent<Sequences>().target = target;
        Step(6);
        Near(new Vector3(0, 1, 0), basics.cubeA.position);
        Near(new Vector3(0, 1, 0), basics.cubeB.position);
        Near(new Vector3(3, 2, 0), target.position);
        Assert.Equal(0.6f, target.localScale.y, 0.001f);
        Assert.Equal(135, target.rotation.eulerAngles.y, 0.01f);
        // Eight more seconds must bring the target back to the origin at full scale.
        Step(32);
        Near(new Vector3(0, 1, 0), basics.cubeA.position);
        Near(Vector3.zero, target.position);
        Assert.Equal(1, target.localScale.y, 0.001f);
    }

    [Fact]
    public void CaptureCapabilitiesResponseWrapsStatusDataAndDisposal()
    {
        Frames.Reset();
        Type type = typeof(Basics).Assembly.GetType("GooglePlayGames.Native.PInvoke.GetCaptureCapabilitiesResponse");
        // Invokes a non-public static or instance method of the wrapper by name; on is null for
        // static methods.
        object Call(object on, string name, params object[] args) =>
            type.GetMethod(name, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).Invoke(on, args);
        // A zero pointer wraps to null.
        Assert.Null(Call(null, "FromPointer", IntPtr.Zero));
        IntPtr valid = VideoManager.AddCaptureCapabilitiesResponse(Status.VALID, new IntPtr(7));
        object ok = Call(null, "FromPointer", valid);
        object failed = Call(null, "FromPointer", VideoManager.AddCaptureCapabilitiesResponse(Status.ERROR_INTERNAL, IntPtr.Zero));
        Assert.Equal((Status.VALID, true), ((Status)Call(ok, "GetStatus"), (bool)Call(ok, "RequestSucceeded")));
        Assert.Equal((Status.ERROR_INTERNAL, false), ((Status)Call(failed, "GetStatus"), (bool)Call(failed, "RequestSucceeded")));
        Assert.NotNull(Call(ok, "GetData"));
        Assert.Null(Call(failed, "GetData"));
        ((IDisposable)ok).Dispose();
        // Once the response is disposed, wrapping the same pointer again must no longer report
        // success.
        Assert.False((bool)Call(Call(null, "FromPointer", valid), "RequestSucceeded"));
    }

    [Fact]
    public void AnErrorLogIsWrittenUnderPrivateStorageWithTheCallersTraceAndSentOnce()
    {
        Frames.Reset();
        string logs = Directory.CreateDirectory(Directory.CreateTempSubdirectory("sdk").FullName + "/logs").FullName;
        // The environment variable is process-wide; it points the persistent path at the parent of
        // the logs folder.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_PATH", Path.GetDirectoryName(logs));
        File.WriteAllText(logs + "/LogFile_2000-01-01-00_00_00_000.log", "older");
        HockeyAppWrapper hockey = new GameObject().AddComponent<HockeyAppWrapper>();
        Directory.CreateDirectory(Path.GetDirectoryName(hockey.CurrentLogFilePath));
        // The current session's file already holds text, which must appear in the sent log.
        File.WriteAllText(hockey.CurrentLogFilePath, "session so far");
        Frames.Step(0.02f);
        // Two identical errors must still produce a single sent log.
        Debug.LogError("boom");
        Debug.LogError("boom");
        string log = Assert.Single(hockey.SentLogs);
        Assert.StartsWith(HockeyAppWrapper.PrivateStoragePath, log);
        string[] lines = File.ReadAllLines(log);
        Assert.Contains("boom", lines);
        Assert.Contains("session so far", lines);
        // The line after boom must start with this test's method name, the caller of
        // Debug.LogError.
        Assert.StartsWith("SdkTests.AnErrorLog", lines.SkipWhile(l => l != "boom").ElementAt(1).Trim());
    }

    [Fact]
    public void PurchasesSendRichEventsWithTheirFields()
    {
        Frames.Reset();
        AppsFlyerAnalytics appsFlyer = new GameObject().AddComponent<AppsFlyerAnalytics>();
        CultureInfo culture = CultureInfo.CurrentCulture;
        // German culture writes 1,99, but the expected strings use a point, so the values must not
        // follow the current culture; revenue 5.97 is 1.99 times 3.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        appsFlyer.LogPurchase("tx-1", "Gems", "gems_1", "pack", 1.99m, 3, "EUR");
        appsFlyer.LogInitPurchase("Gems", "gems_1", "pack", 1.99m, 3, "EUR");
        CultureInfo.CurrentCulture = culture;
        Assert.Equal(new[] {
            "af_purchase: af_content_id=Gems, af_content_type=pack, af_quantity=3, af_price=1.99, af_revenue=5.97, af_currency=EUR, af_receipt_id=tx-1",
            "af_initiated_checkout: af_content_id=Gems, af_content_type=pack, af_quantity=3, af_price=1.99, af_currency=EUR" },
            AppsFlyer.trackedEvents.TakeLast(2).Select(e => e.Key + ": " + string.Join(", ", e.Value.Select(v => v.Key + "=" + v.Value))));
    }
}
