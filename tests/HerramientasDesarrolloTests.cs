/*
 * These tests drive the developer panel of a level scene the way its UI would. Each one sets a
 * toggle, input field or slider, calls the matching Actualizar or action method, and then checks
 * the panel's objects, the GestorPartida state, PlayerPrefs or the active scene. The constructor
 * loads "ciudad-01" after the base constructor has reset the engine, and it caches the panel and
 * game manager found by path. A test that loads another scene must look them up again. Scene
 * changes started by the panel are checked only after Host.Run advances time, because they do not
 * happen at the call.
 */
using TouchScript.Gestures;
using UnityEngine;
using Xunit;

/// <summary>The developer panel of a level scene, used as its buttons and fields call it.</summary>
public class HerramientasDesarrolloTests : Prueba {
    ControlMenuHerramientasDesarrollo panel;
    GestorPartida gestor;

    public HerramientasDesarrolloTests () {
        CargarNivel("ciudad-01");
    }

    void CargarNivel (string escena) {
        Cargar(escena);
        // Both lookups use absolute paths from the scene root and call GetComponent on the found
        // object, so a moved or renamed object breaks every test in this class.
        panel = Buscar<ControlMenuHerramientasDesarrollo>("/Menu/HerramientasDesarrollo");
        gestor = Buscar<GestorPartida>("/GestorPartida");
    }

    [Fact]
    public void ElBotonAbreElPanelRefrescadoYParaElTiempo () {
        Assert.False(panel.canvasPanelHerramientasDesarrollo.activeSelf);
        // The preference is written before the tap, so the toggle being on shows that opening the
        // panel reads PlayerPrefs again instead of keeping the values from load time.
        PlayerPrefs.SetInt("mostrarFPS", 1);
        panel.botonVerHerramientasDesarrollo.GetComponent<TapGesture>().Tap();
        Assert.True(panel.canvasPanelHerramientasDesarrollo.activeSelf);
        Assert.True(panel.mostrarFPS.isOn);
        // While the panel is open, game time is stopped at timeScale 0, and closing it puts
        // timeScale back to 1.
        Assert.Equal(0f, Time.timeScale);
        panel.DesactivarPanelConfig();
        Assert.False(panel.canvasPanelHerramientasDesarrollo.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SinHerramientasDeDesarrolloElPanelNoSeVe () {
        // The static flag has to be off before the scene loads, because it is read at load time;
        // the base constructor sets it back to true for the next test.
        GestorPartida.enableDevelopmentTools = false;
        PlayerPrefs.SetInt("mostrarFPS", 1);
        Cargar("ciudad-02");
        // The panel is reached through its parent's transform because it is expected to be
        // inactive, and the Unity path lookup does not return inactive objects.
        panel = GameObject.Find("/Menu").transform.Find("HerramientasDesarrollo").GetComponent<ControlMenuHerramientasDesarrollo>();
        Assert.False(panel.gameObject.activeSelf);
        // With tools off, the FPS display stays hidden even though "mostrarFPS" is saved as 1.
        Assert.False(panel.visorFPS.activeSelf);
    }

    [Fact]
    public void ElControlDeDireccionSeGuarda () {
        // Button steering is shown at load; turning the toggle off swaps it for gesture steering
        // and saves 0. The test reads the key with a default of 1, so an unsaved key would fail
        // it.
        Assert.True(panel.direccionConBotones.activeSelf);
        panel.controlDireccionConBotones.isOn = false;
        panel.ActualizarControlDireccion();
        Assert.False(panel.direccionConBotones.activeSelf);
        Assert.True(panel.direccionConGestos.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("controlDireccionConBotones", 1));
    }

    [Fact]
    public void VidasInfinitasYNumeroDeVidas () {
        // The lives field starts at "30", and turning on infinite lives makes the field
        // non-interactable.
        Assert.Equal("30", panel.numVidas.text);
        panel.vidasInfinitas.isOn = true;
        panel.ActualizarVidasInfinitas();
        Assert.True(gestor.HayVidasInfinitas());
        Assert.False(panel.numVidas.interactable);

        // "12" is applied to current lives. "-3" is rejected and the field is reset to the last
        // valid "12". The non-numeric "doce" is left in the field but never applied, so lives stay
        // at 12.
        panel.numVidas.text = "12";
        panel.ActualizarNumeroVidas();
        Assert.Equal(12, gestor.VidasActuales());
        panel.numVidas.text = "-3";
        panel.ActualizarNumeroVidas();
        Assert.Equal("12", panel.numVidas.text);
        panel.numVidas.text = "doce";
        panel.ActualizarNumeroVidas();
        Assert.Equal("doce", panel.numVidas.text);
        Assert.Equal(12, gestor.VidasActuales());
    }

    [Fact]
    public void VidasAlReiniciarYTipoDeVibracion () {
        // The lives-on-reset value is both saved and applied to current lives; "-1" is rejected
        // and the field goes back to "25".
        panel.numVidasResetPartida.text = "25";
        panel.ActualizarNumeroVidasResetPartida();
        Assert.Equal(25, PlayerPrefs.GetInt("numVidasResetPartida"));
        Assert.Equal(25, gestor.VidasActuales());
        panel.numVidasResetPartida.text = "-1";
        panel.ActualizarNumeroVidasResetPartida();
        Assert.Equal("25", panel.numVidasResetPartida.text);

        // A haptic id of 6 is accepted and saved, while 7 is rejected, so the field shows "6"
        // again and the saved value stays 6.
        panel.idHapticFeedbackExplosionType.text = "6";
        panel.ActualizarIdHapticFeedbackExplosionType();
        Assert.Equal(6, PlayerPrefs.GetInt("idHapticFeedbackExplosionType"));
        panel.idHapticFeedbackExplosionType.text = "7";
        panel.ActualizarIdHapticFeedbackExplosionType();
        Assert.Equal("6", panel.idHapticFeedbackExplosionType.text);
        Assert.Equal(6, PlayerPrefs.GetInt("idHapticFeedbackExplosionType"));
    }

    [Fact]
    public void MostrarFPS () {
        panel.mostrarFPS.isOn = true;
        panel.ActualizarMostrarFPS();
        Assert.True(panel.visorFPS.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("mostrarFPS"));
    }

    [Fact]
    public void LosFiltrosDelInventarioSonDeCadaTipoDeJuego () {
        // The inventory filter toggles are saved per game type. Under type 0, the up and down
        // filters show their buttons. After switching to Pinyata and reopening the panel, the
        // toggles are reloaded from that type's keys, so up reads off. Right is then saved only
        // under the Pinyata key, and the inventory shows only the Pinyata set.
        ControlFiltrosColor filtros = panel.controlFiltrosColor;
        panel.filtroArribaInventario.isOn = true;
        panel.ActualizarFiltroArribaInventario();
        panel.filtroAbajoInventario.isOn = true;
        panel.ActualizarFiltroAbajoInventario();
        Assert.True(filtros.botonFiltroArriba.activeSelf && filtros.botonFiltroAbajo.activeSelf);
        Assert.False(filtros.botonFiltroDerecha.activeSelf);

        GestorPartida.tipoJuegoSel = (int)GestorPartida.TipoJuego.Pinyata;
        panel.ActivarPanelConfig();
        Assert.False(panel.filtroArribaInventario.isOn);
        panel.filtroDerechaInventario.isOn = true;
        panel.ActualizarFiltroDerechaInventario();
        Assert.Equal(1, PlayerPrefs.GetInt("filtroDerechaPinyataEnInventario"));
        Assert.Equal(0, PlayerPrefs.GetInt("filtroDerechaEnInventario"));
        Assert.True(filtros.botonFiltroDerecha.activeSelf);
        Assert.False(filtros.botonFiltroArriba.activeSelf || filtros.botonFiltroAbajo.activeSelf);
    }

    [Fact]
    public void VolumenDeLaMusica () {
        // The slider value 40.7 is saved as the whole number 40, and after one frame the music
        // source plays at 0.4, which is that value over 100.
        panel.volumenMusica.value = 40.7f;
        panel.ActualizarVolumenMusica();
        Host.Frame(0.125f);
        Assert.Equal(40, PlayerPrefs.GetInt("volumenMusica"));
        Assert.Equal(0.4f, Buscar<AudioSource>("/Sonidos/MusicaGeneral").volume, 0.0001f);
    }

    [Fact]
    public void ElNumeroDeNivelSeQuedaEnSuRango () {
        // The level number is kept inside the shown range [0-15]: decrementing 0 leaves 0,
        // incrementing 15 leaves 15, and decrementing 15 gives 14.
        Assert.Equal("[0-15]", panel.numerosNivelesValidos.text);
        Assert.Equal("0", panel.numNivel.text);
        panel.DecrementarNivel();
        Assert.Equal("0", panel.numNivel.text);
        panel.numNivel.text = "15";
        panel.IncrementarNivel();
        Assert.Equal("15", panel.numNivel.text);
        panel.DecrementarNivel();
        Assert.Equal("14", panel.numNivel.text);

        // Level 3 names the scene "ciudad-04", shown in quotes, so the number is one less than the
        // scene suffix; 16 is out of range and clears the label.
        panel.numNivel.text = "3";
        panel.ActualizarNombreNivelEscenaUnity();
        Assert.Equal("\"ciudad-04\"", panel.nombreNivelEscenaUnity.text);
        panel.numNivel.text = "16";
        panel.ActualizarNombreNivelEscenaUnity();
        Assert.Equal("", panel.nombreNivelEscenaUnity.text);
    }

    [Fact]
    public void IrAUnNivelSoloDentroDelRango () {
        // Out-of-range, negative and non-numeric numbers are all ignored: a second later the scene
        // is still "ciudad-01" and nivelSel is still 0.
        foreach (string fueraDeRango in new[] { "16", "-1", "tres" }) {
            panel.numNivel.text = fueraDeRango;
            panel.IrNivel();
            Host.Run(1f);
            Assert.Equal("ciudad-01", Escena);
            Assert.Equal(0, GestorPartida.nivelSel);
        }
        // The panel is opened first so time is stopped; IrNivel sets timeScale back to 1 at once,
        // then loads "ciudad-04" with nivelSel 3 within 0.75 s.
        panel.ActivarPanelConfig();
        panel.numNivel.text = "3";
        panel.IrNivel();
        Assert.Equal(1f, Time.timeScale);
        Host.Run(0.75f);
        Assert.Equal("ciudad-04", Escena);
        Assert.Equal(3, GestorPartida.nivelSel);
    }

    [Fact]
    public void BorrarLosDatosDelNivelYRecargarlo () {
        // A finished level is recorded first so the deletion has a score to remove; the panel
        // found after the reload is a new instance, which shows the scene was really loaded again.
        gestor.ActualizarFinDeNivelSelOkSinAgua();
        panel.ActivarPanelConfig();
        panel.BorrarDatosNivelActual();
        Assert.Empty(gestor.PuntuacionesNivelesEscenarioSel());
        Host.Run(0.75f);
        Assert.Equal("ciudad-01", Escena);
        Assert.NotSame(panel, Buscar<ControlMenuHerramientasDesarrollo>("/Menu/HerramientasDesarrollo"));
    }

    [Fact]
    public void IrAHome () {
        panel.ActivarPanelConfig();
        panel.IrHome();
        Host.Run(0.75f);
        Assert.Equal("2-home", Escena);
    }

    [Fact]
    public void DesbloquearTodoLlevaALaSeleccionDeEscenario () {
        // Scenario 4 starts locked; unlocking all levels opens it and then moves to scenario
        // selection.
        Assert.True(gestor.EscenarioBloqueado(4));
        panel.ActivarPanelConfig();
        panel.DesbloquearTodosLosNiveles();
        Assert.False(gestor.EscenarioBloqueado(4));
        Host.Run(0.75f);
        Assert.Equal("3-seleccion escenario", Escena);
    }

    [Fact]
    public void AnunciosDePrueba () {
        // The result of TestAds is seen only through the console output captured by the base
        // class.
        panel.TestAds();
        Assert.Contains("FlurryAnalytics.logEvent: Ad Shown {type=test}", log.ToString());
    }

    [Fact]
    public void MostrarUOcultarElBotonDelPanel () {
        // Each call flips the panel button, the time-scale canvas and the filter-in duration
        // canvas together, so two calls bring all three back.
        panel.CambiarVisibilidadBotonHerramientasDesarrollo();
        Assert.False(panel.botonVerHerramientasDesarrollo.activeSelf || panel.canvasModificarTimeScale.activeSelf || panel.canvasModificarDuracionFiltroIn.activeSelf);
        panel.CambiarVisibilidadBotonHerramientasDesarrollo();
        Assert.True(panel.botonVerHerramientasDesarrollo.activeSelf && panel.canvasModificarTimeScale.activeSelf && panel.canvasModificarDuracionFiltroIn.activeSelf);
    }
}
