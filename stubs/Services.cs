// Stand-ins for the outside services the game hands work to, with no device or server here: an ad
// network (always ready; an ad is one log line and finishes on the next frame), an analytics
// service (one log line an event) and a replay recorder (keeps whether a recording was kept).
using System;
using UnityEngine;

namespace Services
{
    public static class Ads
    {
        public static bool IsReady() { return true; }
        public static void Show(Action onFinished)
        {
            Engine.Write("ad shown");
            Engine.NextFrame(onFinished);
        }
    }

    public static class Analytics
    {
        public static void LogEvent(string category, string action) { Engine.Write("analytics " + category + " " + action); }
    }

    public static class Replay
    {
        static bool bolRecording, bolKept;
        public static void StartRecording() { bolRecording = true; bolKept = false; }
        public static void StopRecording() { bolKept |= bolRecording; bolRecording = false; }
        public static void PlayLastRecording() { if (bolKept) Engine.Write("replay played"); }
    }
}
