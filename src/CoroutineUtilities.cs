/*
 * Coroutine that yields every frame until delay seconds of real time pass, so Time.timeScale does
 * not affect it.
 */
using UnityEngine;
using System.Collections;

public class CoroutineUtilities : MonoBehaviour {
	public static IEnumerator WaitForRealTime (float delay) {
		while(true) {
			float pauseEndTime = Time.realtimeSinceStartup + delay;
			while(Time.realtimeSinceStartup < pauseEndTime) {
				yield return 0;
			}
			break;
		}
	}
}
