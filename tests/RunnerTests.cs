/*
 * The build settings are replaced with three scenes: "Examples", whose build creates a UILayer
 * carrying a Runner, then the empty "A" and "B". On load, Runner moves on to the next scene in
 * build order. Its layer stays first in TouchManager's list even after another layer is inserted
 * at index 0 and the scene changes. LoadNextLevel from the last scene goes back to "Examples".
 */
using TouchScript;
using TouchScript.Examples;
using TouchScript.Layers;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The TouchScript examples runner.</summary>
public class RunnerTests : Prueba {

    [Fact]
    public void PasaALaSiguienteEscenaYVuelveAPonerSuCapaPrimero () {
        Host.buildSettings.Clear();
        Host.buildSettings.Add(("Examples", () => Escenas.Nuevo<UILayer>("Runner").gameObject.AddComponent<Runner>()));
        Host.buildSettings.Add(("A", () => { }));
        Host.buildSettings.Add(("B", () => { }));
        Cargar("Examples");
        Host.Frame(0.125f);
        Assert.Equal("A", Escena);
        UILayer capa = Buscar<UILayer>("/Runner");
        Assert.Same(capa, TouchManager.Instance.Layers[0]);

        TouchManager.Instance.AddLayer(Escenas.Nuevo<UILayer>("Otra"), 0, true);
        SceneManager.LoadScene("B");
        Host.Frame(0.125f);
        Assert.Same(capa, TouchManager.Instance.Layers[0]);

        capa.GetComponent<Runner>().LoadNextLevel();
        Host.Frame(0.125f);
        Assert.Equal("Examples", Escena);
    }
}
