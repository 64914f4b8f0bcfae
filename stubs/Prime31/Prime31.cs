// Stand-in for the Prime31 plug-ins (store review and Flurry analytics services, not rebuilt here):
// each call logs what it was asked.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31 {
    public static class EtceteraAndroid {
        public static void askForReviewNow(string title, string message, bool hideDoNotAskButton) {
            Debug.Log("EtceteraAndroid.askForReviewNow: " + title + " | " + message);
        }
    }

    public static class FlurryAnalytics {
        public static void startSession(string apiKey, bool enableLogging) {
            Debug.Log("FlurryAnalytics.startSession: " + apiKey);
        }

        public static void logEvent(string eventName, Dictionary<string, string> parameters) {
            Debug.Log("FlurryAnalytics.logEvent: " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
        }

        public static void logEvent(string eventName, bool isTimed) {
            Debug.Log("FlurryAnalytics.logEvent: " + eventName);
        }
    }
}
