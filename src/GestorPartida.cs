using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Estado de la partida: tipo de juego, escenario y nivel seleccionados, vidas y resultados de los
/// niveles. Todo lo que se guarda va a PlayerPrefs.
/// </summary>
public class GestorPartida : MonoBehaviour {
    public enum TipoJuego { Normal = 0, Pinyata = 1 }

    public static bool enableDevelopmentTools = true;  // build de desarrollo
    public static int tipoJuegoSel = (int)TipoJuego.Normal;
    public static int escenarioSel = 0;
    public static int nivelSel = 0;

    // Escenarios en el orden de GenerarBotonesEscenarios; tras ellos, el escenario final "the-end".
    private static readonly string[] nombresEscenarios = { "ciudad", "desierto", "cueva", "nieve", "otros" };
    private const int numNivelesPorEscenario = 16;

    void Awake () {
        NoodleFlurryHandler.StartFlurry();
    }

    public static int NumEscenarios () {
        return nombresEscenarios.Length + 1;
    }

    public static int NumNivelesEscenarioSel () {
        return NumNivelesDel(escenarioSel);
    }

    private static int NumNivelesDel (int escenario) {
        return (escenario < nombresEscenarios.Length) ? numNivelesPorEscenario : 1;
    }

    /// <summary>
    /// Nombre de la escena del nivel: "ciudad-01" es el nivel 0 del escenario 0.
    /// </summary>
    public static string NombreEscenaEnUnityDel (int nivel, int escenario) {
        if (escenario >= nombresEscenarios.Length) {
            return "the-end";
        }
        return nombresEscenarios[escenario] + "-" + (nivel + 1).ToString("00");
    }

    public int VidasActuales () {
        return PlayerPrefs.GetInt("vidasActuales", PlayerPrefs.GetInt("numVidasResetPartida", 30));
    }

    public void ActualizarNumVidas (int numVidas) {
        PlayerPrefs.SetInt("vidasActuales", numVidas);
    }

    public bool HayVidasInfinitas () {
        return PlayerPrefs.GetInt("vidasInfinitas", 0) == 1;
    }

    public void ActualizarOpcionVidasInfinitas (bool activar) {
        PlayerPrefs.SetInt("vidasInfinitas", activar ? 1 : 0);
    }

    private static string ClaveNivel (int tipoJuego, int escenario, int nivel) {
        return "puntuacion-" + tipoJuego + "-" + escenario + "-" + nivel;
    }

    /// <summary>
    /// Marca como superado el nivel seleccionado y lo comunica a la analítica.
    /// </summary>
    public void ActualizarFinDeNivelSelOkSinAgua () {
        string clave = ClaveNivel(tipoJuegoSel, escenarioSel, nivelSel);
        bool primeraVez = PlayerPrefs.GetInt(clave, 0) == 0;
        PlayerPrefs.SetInt(clave, 1);
        if (tipoJuegoSel == (int)TipoJuego.Pinyata) {
            NoodleFlurryHandler.completeLevelPinyata(escenarioSel, nivelSel);
            if (primeraVez) NoodleFlurryHandler.firstCompleteLevelPinyata(escenarioSel, nivelSel);
        } else {
            NoodleFlurryHandler.completeLevel(escenarioSel, nivelSel);
            if (primeraVez) NoodleFlurryHandler.firstCompleteLevel(escenarioSel, nivelSel);
        }
    }

    public void BorrarDatosNivelSel () {
        PlayerPrefs.DeleteKey(ClaveNivel(tipoJuegoSel, escenarioSel, nivelSel));
    }

    public List<int> PuntuacionesNivelesEscenarioSel () {
        return PuntuacionesNiveles((int)TipoJuego.Normal, escenarioSel);
    }

    public List<int> PuntuacionesNivelesPinyataEscenarioSel () {
        return PuntuacionesNiveles((int)TipoJuego.Pinyata, escenarioSel);
    }

    // Solo los niveles que tienen resultado.
    private static List<int> PuntuacionesNiveles (int tipoJuego, int escenario) {
        List<int> puntuaciones = new List<int>();
        for (int nivel = 0; nivel < NumNivelesDel(escenario); nivel++) {
            int puntuacion = PlayerPrefs.GetInt(ClaveNivel(tipoJuego, escenario, nivel), 0);
            if (puntuacion > 0) puntuaciones.Add(puntuacion);
        }
        return puntuaciones;
    }

    /// <summary>
    /// Un escenario queda bloqueado hasta superar todos los niveles del anterior.
    /// </summary>
    public bool EscenarioBloqueado (int escenario) {
        if (escenario == 0 || PlayerPrefs.GetInt("todosLosNivelesDesbloqueados", 0) == 1) {
            return false;
        }
        return PuntuacionesNiveles(tipoJuegoSel, escenario - 1).Count < NumNivelesDel(escenario - 1);
    }

    public void DesbloquearTodosLosNiveles () {
        PlayerPrefs.SetInt("todosLosNivelesDesbloqueados", 1);
    }
}
