using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivarNivelFinal : MonoBehaviour
{
    //Activa nivel final, cargando siguiente nivel disponible 
    //Este código se añade igualmente en script ControlTraficoEscenas que se va llamado en botones.
    private void OnTriggerEnter(Collider col)
    {
        // Matches by object name only, so any collider named "Personaje" ends the level, and
        // entering again starts another coroutine.
        if (col.name == "Personaje")
        {
            //El trigger llama a la carga del siguente nivel. 

            //Desactivar poder mover el personaje cuando accede a nivel final
            GameObject.Find("/Personaje").GetComponent<ControlPersonaje>().permisoMover = false;
            //Desactiva el controlador de Arrastrar, arr slot o puertas y algunos controles del personaje a estado Final
            GameObject.Find("/Menu/MenuEnergia").GetComponent<ControlMenuEnergia>().ActivarEstadoNivelFinal();

            GameObject.Find("/GestorPartida").GetComponent<GestorPartida>().ActualizarFinDeNivelSelOkSinAgua();
            StartCoroutine(ProgramarIrNivelFinal());
        }
    }

    IEnumerator ProgramarIrNivelFinal()
    {
        // Real seconds are not used here; WaitForSeconds follows timeScale, so a paused game
        // delays the fade.
        yield return new WaitForSeconds(1.25f);

        float duracionFade = 0.5f;
        GameObject.Find("/Menu/PanelesUI").GetComponent<ControlPanelesUI>().FadeInPanelFondo(1f, duracionFade);
        //Gestionar Músicas. 
        GameObject musicaGeneral = null;
        musicaGeneral = GameObject.Find("/Sonidos/MusicaGeneral");
        if (musicaGeneral != null)
        {
            musicaGeneral.GetComponent<ControlMusicaGeneral>().FadeOut(duracionFade);
        }

        // Waits the same 0.5 seconds as the screen and music fades before loading.
        yield return new WaitForSeconds(duracionFade);

        //Si ya no hay mas nivel no se volverá a cargar el mismo y 
        bool haySiguienteEscenarioNivel = GameObject.Find("/ControlCargaNiveles").GetComponent<ControlCargaNiveles>().CargarSiguienteNivel();
        // Music restarts only when another level loaded and the music object existed.
        if (haySiguienteEscenarioNivel && musicaGeneral != null)
        {
            musicaGeneral.GetComponent<ControlMusicaGeneral>().PlayMusicaJuego();
        }
    }
}
