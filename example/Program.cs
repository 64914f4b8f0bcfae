using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Una sesión corta: el mapa, un toque en un escenario y un nivel que termina en la zona final.
/// </summary>
public static class Program {

    public static void Main () {
        Escenas.Registrar();
        Debug.Log("== Mapa de escenarios");
        SceneManager.LoadScene(0);  // el reproductor empieza por la primera escena de las build settings
        Host.Run(1f);
        ControlMenuMapa mapa = GameObject.Find("/Mapa").GetComponent<ControlMenuMapa>();
        foreach (GameObject escenario in mapa.escenarios) {
            Transform candado = escenario.transform.Find("candado");
            Debug.Log(escenario.transform.Find("nombreEscenario").GetComponent<TextMesh>().text.Trim() +
                      ((candado != null && candado.gameObject.activeSelf) ? " (bloqueado)" : ""));
        }

        Debug.Log("== Toque en el escenario 0");
        mapa.escenarios[0].GetComponent<TapGesture>().Tap();
        Host.Run(1f);
        Debug.Log("Escena activa: " + SceneManager.GetActiveScene().name);

        // La pantalla de selección de niveles no es parte de estos scripts: el jugador elige aquí el primero.
        Debug.Log("== Nivel 0");
        GestorPartida.nivelSel = 0;
        SceneManager.LoadScene(GestorPartida.NombreEscenaEnUnityDel(GestorPartida.nivelSel, GestorPartida.escenarioSel));
        Host.Frame(0.125f);
        string nivel = SceneManager.GetActiveScene().name;
        Debug.Log("Escena activa: " + nivel);
        while (SceneManager.GetActiveScene().name == nivel && Time.time < 30f) {
            Host.Frame(0.125f);
            Debug.Log("t=" + Time.time.ToString("0.000") + " personaje " + GameObject.Find("/Personaje")?.transform.position + " camara " + GameObject.Find("/PackCamara")?.transform.position);
        }
        Debug.Log("Escena activa: " + SceneManager.GetActiveScene().name + ", musica sonando: " +
                  GameObject.Find("/Sonidos/MusicaGeneral").GetComponent<AudioSource>().isPlaying);
    }
}
