/*
 * Measures time spans and frame rates per subject and sends each result as a PerfTest notification
 * through the connection handler. Begin and End time a span with Time.time. BeginFPS and EndFPS
 * count frames, because Update adds one to every active counter each frame, and then divide that
 * count by the elapsed seconds. A subject gives a result only if its begin call came first, and
 * each end call removes the subject, so it must be begun again.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Dorvoro.Mango.Pvp.Messages;

public class StatsManager : Singleton<StatsManager> {

    public const string GAME_LOAD_TIME = "game_load_time";
    public const string FISHERY_LOAD_TIME = "fishery_load_time_";
    public const string FISHING_FPS = "fishery_fps_";
    public const string DUEL_SUMMARY_FPS = "match_summary_fps";
    public const string ROUND_SUMMARY_FPS = "round_summary_fps";

    public float gameLoadingTime;

    List<FrameCounter> frameCounters = new List<FrameCounter>();

    private class FrameCounter {
        public float startTime;
        public string subject;
        public int counter;
    }

	Dictionary<string, float> subjectToStartTime = new Dictionary<string, float>();

    public void Init() {
		
    }
	
	public void Begin(string subject) {
		// Calling Begin again for a subject restarts its timer.
		subjectToStartTime[subject] = Time.time;
	}

	public void End(string subject) {
		float startTime;
		// An End call without a matching Begin sends nothing.
		if (subjectToStartTime.TryGetValue(subject, out startTime)) {
			SendPerfTest(subject, Time.time - startTime);
			subjectToStartTime.Remove(subject);
		}
	}

    public void BeginFPS(string subject) {
        int ind = frameCounters.FindIndex(pr => pr.subject == subject);
        // A repeated BeginFPS replaces the counter, so its count starts again at zero.
        if (ind >= 0)
            frameCounters[ind] = new FrameCounter { subject = subject, startTime = Time.time };
        else
            frameCounters.Add(new FrameCounter { subject = subject, startTime = Time.time });
    }

    public void EndFPS(string subject) {
        int ind = frameCounters.FindIndex(pr => pr.subject == subject);
        if (ind < 0)
            return;
        FrameCounter fc = frameCounters[ind];
        // For example, 120 frames counted over 2 seconds gives a score of 60.
        SendPerfTest(fc.subject, fc.counter / (Time.time - fc.startTime));
        frameCounters.RemoveAt(ind);
    }

    public void SendPerfTest(string subject, double score) {
        PerfTest pt = new PerfTest();
        pt.Subject = subject;
        pt.Score = score;
        ConnectionHandler.Get.SendNotification(pt, true);
    }

    public void Update() {
        foreach (FrameCounter fc in frameCounters)
            fc.counter++;
    }
}
