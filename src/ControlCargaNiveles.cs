using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlCargaNiveles : MonoBehaviour {

    public void CargarNivelActual () {
        SceneManager.LoadScene(GestorPartida.NombreEscenaEnUnityDel(GestorPartida.nivelSel, GestorPartida.escenarioSel));
    }

    /// <summary>
    /// Pasa al siguiente nivel del escenario y lo carga. Tras el último vuelve a la selección de
    /// niveles y devuelve false.
    /// </summary>
    public bool CargarSiguienteNivel () {
        if (GestorPartida.nivelSel + 1 < GestorPartida.NumNivelesEscenarioSel()) {
            GestorPartida.nivelSel++;
            CargarNivelActual();
            return true;
        }
        SceneManager.LoadScene("4-seleccion niveles");
        return false;
    }
}
