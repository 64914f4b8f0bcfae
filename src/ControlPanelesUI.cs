/*
 * Activates the background panel before fading its alpha, because an inactive panel stays hidden.
 */
using UnityEngine;
using DG.Tweening;

public class ControlPanelesUI : MonoBehaviour {
    public CanvasGroup panelFondo;

    public void FadeInPanelFondo (float alpha, float duracion) {
        panelFondo.gameObject.SetActive(true);
        panelFondo.DOFade(alpha, duracion);
    }
}
