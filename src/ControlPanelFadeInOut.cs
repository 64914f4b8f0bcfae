/*
 * Fades the panel's CanvasGroup from opaque to invisible after startup and then deactivates it,
 * or, with the initial fade off, starts it transparent and inactive.
 */
using UnityEngine;
using DG.Tweening;

public class ControlPanelFadeInOut : MonoBehaviour {

	public bool fadeOutInicial = true;
	public float esperaFadeOutInicial = 0.2f;
	public float duracionFadeOutInicial = 0.8f;

	void Awake () {
		if (fadeOutInicial) {
			GetComponent<CanvasGroup> ().alpha = 1;
		} else {
			GetComponent<CanvasGroup> ().alpha = 0;
			// Deactivating here keeps Start from running until the object is activated again.
			gameObject.SetActive (false);
		}
	}

	void Start () {
		if (fadeOutInicial) {
			// The fade waits esperaFadeOutInicial seconds, and deactivation happens only once
			// alpha reaches 0.
			GetComponent<CanvasGroup> ().DOFade (0, duracionFadeOutInicial).SetDelay(esperaFadeOutInicial).SetEase (Ease.InQuad).OnComplete (() => {
				gameObject.SetActive (false);
			});
		}
	}

	void Update () {
	}
}
