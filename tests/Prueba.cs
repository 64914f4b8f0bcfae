using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine with the game's scenes registered and the log captured.
/// </summary>
public abstract class Prueba {
    protected readonly StringWriter log = new StringWriter();

    protected Prueba () {
        Host.Reset();
        GestorPartida.enableDevelopmentTools = true;
        GestorPartida.tipoJuegoSel = GestorPartida.escenarioSel = GestorPartida.nivelSel = 0;
        Idioma.ForzarSystemLanguageActual(string.Empty);
        Escenas.Registrar();
        Console.SetOut(log);
    }

    /// <summary>Loads a scene as the engine does and runs its first frame.</summary>
    protected static void Cargar (string escena) {
        SceneManager.LoadScene(escena);
        Host.Frame(0.125f);
    }

    protected static string Escena => SceneManager.GetActiveScene().name;

    protected static T Buscar<T> (string ruta) where T : class => GameObject.Find(ruta).GetComponent<T>();
}
