/*
 * Button handlers store a scenario index (0 to 4) in the shared GestorPartida.escenarioSel and
 * open the level-selection scene, or return home without changing that index. Every handler starts
 * one coroutine, which fades in a cover panel, fades the general music only when going home, waits
 * the fade time, then loads the scene.
 */
using System.Collections;

using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GenerarBotonesEscenarios : MonoBehaviour {
    public void IrCiudad() {
        // The index is set before the coroutine starts, so it is already stored when the new scene
        // loads.
        GestorPartida.escenarioSel = 0;
        Debug.Log("Ir al escenario: " + GestorPartida.escenarioSel);
        StartCoroutine(ProgramarIrEscena("4-seleccion niveles"));
    }
    public void IrDesierto() {
        GestorPartida.escenarioSel = 1;
        Debug.Log("Ir al escenario: " + GestorPartida.escenarioSel);
        StartCoroutine(ProgramarIrEscena("4-seleccion niveles"));
    }
    public void IrCueva() {
        GestorPartida.escenarioSel = 2;
        Debug.Log("Ir al escenario: " + GestorPartida.escenarioSel);
        StartCoroutine(ProgramarIrEscena("4-seleccion niveles"));
    }
    public void IrNieve() {
        GestorPartida.escenarioSel = 3;
        Debug.Log("Ir al escenario: " + GestorPartida.escenarioSel);
        StartCoroutine(ProgramarIrEscena("4-seleccion niveles"));
    }
    public void IrOtros() {
        GestorPartida.escenarioSel = 4;
        Debug.Log("Ir al escenario: " + GestorPartida.escenarioSel);
        StartCoroutine(ProgramarIrEscena("4-seleccion niveles"));
    }
    public void IrHome() {
        StartCoroutine(ProgramarIrEscena("2-home"));
    }

    IEnumerator ProgramarIrEscena(string nombreEscena) {
        float duracionFade = 0.5f;

        // This expects a root Canvas with a PanelFadeInOut child that has a CanvasGroup; if either
        // is missing, this line throws.
        var panelFadeOut = GameObject.Find("/Canvas").transform.Find("PanelFadeInOut").gameObject;
        panelFadeOut.SetActive(true);
        panelFadeOut.GetComponent<CanvasGroup>().DOFade(1, duracionFade).SetEase(Ease.OutQuad);

        // For level selection the music is left playing.
        if(nombreEscena == "2-home") {
            GameObject go = null;
            go = GameObject.Find("/Sonidos/MusicaGeneral");
            if(go != null)
                go.GetComponent<ControlMusicaGeneral>().FadeOut(duracionFade);
        }

        // The wait matches the fade, so the panel reaches full opacity at 0.5 s, just as the scene
        // is replaced.
        yield return new WaitForSeconds(duracionFade);

        SceneManager.LoadScene(nombreEscena);
    }
}
