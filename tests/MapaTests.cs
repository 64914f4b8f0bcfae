/*
 * These tests load the scenario selection scene and move the ControlMenuMapa camera with
 * TouchScript gestures, raw input axes, virtual buttons and the Escape key. They check the camera
 * x position, the padlocks and scene changes. CompletarEscenario records all 16 levels of a
 * scenario as finished and then resets the selection to 0. Because locks and the camera start are
 * set when the map loads, the map is loaded again after any change.
 */
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;
using Xunit;

/// <summary>The world map, driven by gestures, the gamepad and the back key.</summary>
public class MapaTests : Prueba {
    ControlMenuMapa mapa;
    /// <summary>
    /// Both properties go through mapa each time they are read, so they follow the new instance
    /// after CargarMapa reloads the scene.
    /// </summary>
    Transform Camara => mapa.transformCamaraDesplazar;
    TransformGesture Arrastre => mapa.panelScroll.GetComponent<TransformGesture>();

    void CargarMapa () {
        Cargar("3-seleccion escenario");
        Host.Frame(0.125f);
        mapa = Buscar<ControlMenuMapa>("/Mapa");
    }

    static void CompletarEscenario (int escenario) {
        GestorPartida.escenarioSel = escenario;
        // nivelSel itself is the loop counter, because ActualizarFinDeNivelSelOkSinAgua records
        // the selected level; it runs from 0 to 15.
        for (GestorPartida.nivelSel = 0; GestorPartida.nivelSel < 16; GestorPartida.nivelSel++) {
            Buscar<GestorPartida>("/GestorPartida").ActualizarFinDeNivelSelOkSinAgua();
        }
        GestorPartida.escenarioSel = 0;
    }

    /// <summary>
    /// A scenario counts as locked while its "candado" child is active.
    /// </summary>
    bool Candado (int escenario) => mapa.escenarios[escenario].transform.Find("candado").gameObject.activeSelf;

    [Fact]
    public void NombresYCandadosDeLosEscenarios () {
        CargarMapa();
        Transform nombre = mapa.escenarios[1].transform.Find("nombreEscenario");
        Assert.Equal("   Desert   ", nombre.GetComponent<TextMesh>().text);
        Assert.NotNull(nombre.GetComponent<BoxCollider>());
        Assert.True(Candado(1));
        // Tapping a locked scenario leaves the map scene loaded.
        mapa.escenarios[1].GetComponent<TapGesture>().Tap();
        Host.Run(1f);
        Assert.Equal("3-seleccion escenario", Escena);

        CompletarEscenario(0);
        CargarMapa();
        Assert.False(Candado(1));
        Assert.True(Candado(2));
        mapa.escenarios[1].GetComponent<TapGesture>().Tap();
        Host.Run(1f);
        Assert.Equal("4-seleccion niveles", Escena);
        // Opening a scenario selects it and sets nivelSel to -1.
        Assert.Equal((1, -1), (GestorPartida.escenarioSel, GestorPartida.nivelSel));
    }

    [Fact]
    public void EnPantallasGrandes4_3LaCamaraYLosCentrosSeMueven () {
        // A 2048x1536 screen at 264 dpi is treated as a large 4:3 device, which moves the camera
        // to (3, 6, 10.7) and the center of scenario 4 to -77.
        Screen.width = 2048;
        Screen.height = 1536;
        Screen.dpi = 264;
        CargarMapa();
        Assert.Equal(new Vector3(3f, 6f, 10.7f), Camara.localPosition);
        Assert.Equal(-77f, mapa.posXCamaraEscenariosCentrados[4]);
    }

    [Fact]
    public void LaCamaraEmpiezaEnElEscenarioSeleccionado () {
        // The camera starts on the selected scenario, at -40 for 2 and -80 for 5 with no error
        // logged, while 6 logs "escenario inexistente".
        GestorPartida.escenarioSel = 2;
        CargarMapa();
        Assert.Equal(-40f, Camara.localPosition.x);

        GestorPartida.escenarioSel = 5;  // "the-end"
        CargarMapa();
        Assert.Equal(-80f, Camara.localPosition.x);
        Assert.DoesNotContain("ERROR", log.ToString());
        GestorPartida.escenarioSel = 6;
        CargarMapa();
        Assert.Contains("escenario inexistente", log.ToString());
    }

    [Fact]
    public void ElArrastrePasadoElLimiteSeAmortiguaYSeParaA20 () {
        CargarMapa();
        // Dragging 0.1 of the screen to the left moves the camera by -4.933. The same drag to the
        // right from 0 goes past the limit and is damped to 2 / 1.01, about 1.98. From 19, a long
        // drag stops at 20, and the camera springs back to 0 within a second.
        Arrastre.Drag(new Vector2(0.5f, 0.5f), new Vector2(0.4f, 0.5f));
        Assert.Equal(-4.933f, Camara.localPosition.x, 0.001f);  // 0.1 * 37 * 4/3
        Camara.localPosition = Vector3.zero;
        Arrastre.Drag(new Vector2(0.4f, 0.5f), new Vector2(0.5f, 0.5f));
        Assert.Equal(4.933f / (1.01f * 4.933f / 2), Camara.localPosition.x, 0.001f);
        Camara.localPosition = new Vector3(19f, 0f, 0f);
        Arrastre.Drag(new Vector2(0f, 0.5f), new Vector2(0.5f, 0.5f));
        Assert.Equal(20f, Camara.localPosition.x);
        Host.Run(1f);
        Assert.Equal(0f, Camara.localPosition.x);
    }

    [Fact]
    public void UnFlickLanzaLaCamaraYUnaPulsacionLaPara () {
        CargarMapa();
        // A -2000 flick settles at -26.667 after a second. A larger one is still moving after one
        // frame, and a press stops it where it is.
        mapa.panelScroll.GetComponent<FlickGesture>().Flick(new Vector2(-2000f, 0f), 1f);
        Host.Run(1f);
        Assert.Equal(-26.667f, Camara.localPosition.x, 0.001f);

        mapa.panelScroll.GetComponent<FlickGesture>().Flick(new Vector2(-20000f, 0f), 1f);
        Host.Frame(0.125f);
        float x = Camara.localPosition.x;
        Assert.InRange(x, -79f, -27f);
        mapa.panelScroll.GetComponent<PressGesture>().Press();
        Host.Run(1f);
        Assert.Equal(x, Camara.localPosition.x);
    }

    [Fact]
    public void ElMandoSoloPasaPorEscenariosDesbloqueados () {
        CargarMapa();
        CompletarEscenario(0);
        CargarMapa();
        // Holding right moves the selection onto the unlocked scenario 1. Holding left returns to
        // 0 and stays there, and after release the camera settles at x 0.
        Input.axesRaw["Horizontal"] = 1f;
        Host.Run(1.5f);
        Assert.Equal(1, GestorPartida.escenarioSel);
        Input.axesRaw["Horizontal"] = -1f;
        Host.Frame(0.125f);
        Assert.Equal(0, GestorPartida.escenarioSel);
        Host.Run(0.25f);
        Assert.Equal(0, GestorPartida.escenarioSel);
        Input.axesRaw["Horizontal"] = 0f;
        Host.Run(1f);
        Assert.Equal(0f, Camara.localPosition.x);
    }

    [Fact]
    public void SubmitAbreElEscenarioYPauseEsElBotonDePausa () {
        CargarMapa();
        bool pausa = false;
        mapa.botonPauseEnMenuMapa.onClick.AddListener(() => pausa = true);
        // A Pause press invokes the map's pause button listeners, and Submit opens the selected
        // scenario while playing the GUI_In sound.
        Input.buttonsDown.Add("Pause");
        Host.Frame(0.125f);
        Assert.True(pausa);
        Input.buttonsDown.Add("Submit");
        Host.Run(1f);
        Assert.Equal("4-seleccion niveles", Escena);
        Assert.True(Buscar<AudioSource>("/Sonidos/GUI_In").isPlaying);
    }

    [Fact]
    public void AtrasVuelveAHomeApagandoLaMusica () {
        CargarMapa();
        AudioSource musica = Buscar<AudioSource>("/Sonidos/MusicaGeneral");
        musica.Play();
        // Escape goes back home, stops the music and plays GUI_Out.
        Input.keysDown.Add(KeyCode.Escape);
        Host.Run(1f);
        Assert.Equal("2-home", Escena);
        Assert.False(musica.isPlaying);
        Assert.True(Buscar<AudioSource>("/Sonidos/GUI_Out").isPlaying);
    }
}
