/*
 * These tests cover the home scene's scenario buttons, its starting fade panel and
 * CoroutineUtilities.WaitForRealTime. Each button's scene change waits for the fade. The scene is
 * still "2-home" after 0.25 s and is level selection by 0.75 s, with escenarioSel equal to the
 * button's index, 0 to 4.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>The scenario buttons, the fade panel at scene start and the real-time wait.</summary>
public class MenusTests : Prueba {

    [Fact]
    public void CadaBotonAbreSuEscenarioTrasElFade () {
        var botones = new Action<GenerarBotonesEscenarios>[] { b => b.IrCiudad(), b => b.IrDesierto(), b => b.IrCueva(), b => b.IrNieve(), b => b.IrOtros() };
        for (int i = 0; i < botones.Length; i++) {
            // Home is loaded again on each pass, because the previous button left it.
            Cargar("2-home");
            botones[i](Buscar<GenerarBotonesEscenarios>("/BotonesEscenarios"));
            Host.Frame(0.25f);
            Assert.Equal("2-home", Escena);
            Host.Run(0.5f);
            Assert.Equal("4-seleccion niveles", Escena);
            Assert.Equal(i, GestorPartida.escenarioSel);
        }
    }

    [Fact]
    public void HomeApagaLaMusica () {
        Cargar("2-home");
        GenerarBotonesEscenarios botones = Buscar<GenerarBotonesEscenarios>("/BotonesEscenarios");
        AudioSource musica = Buscar<AudioSource>("/Sonidos/MusicaGeneral");
        musica.Play();
        botones.IrHome();
        Host.Run(0.75f);
        Assert.False(musica.isPlaying);
        // A different component instance shows that IrHome reloaded the home scene rather than
        // staying put.
        Assert.NotSame(botones, Buscar<GenerarBotonesEscenarios>("/BotonesEscenarios"));
    }

    [Fact]
    public void ElPanelDeFadeSeDesvaneceAlEmpezarLaEscena () {
        Cargar("2-home");
        CanvasGroup panel = Buscar<CanvasGroup>("/Canvas/PanelFadeInOut");
        // The fade panel starts opaque, then fades to 0 and deactivates within 1.25 s. With
        // fadeOutInicial false, it is already transparent and inactive right after it is built.
        Assert.Equal(1f, panel.alpha);
        Host.Run(1.25f);
        Assert.Equal(0f, panel.alpha);
        Assert.False(panel.gameObject.activeSelf);

        Host.Build(() => {
            panel = Escenas.Nuevo<CanvasGroup>("SinFade");
            panel.gameObject.AddComponent<ControlPanelFadeInOut>().fadeOutInicial = false;
        });
        Assert.Equal(0f, panel.alpha);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void LaEsperaEnTiempoRealAcabaConElTiempoParado () {
        bool terminada = false;
        // The local coroutine steps through WaitForRealTime and marks completion. With timeScale
        // at 0 it still finishes between 0.375 s and 0.625 s, so the wait counts real time.
        IEnumerator Esperar () {
            IEnumerator espera = CoroutineUtilities.WaitForRealTime(0.5f);
            while (espera.MoveNext()) yield return espera.Current;
            terminada = true;
        }
        Time.timeScale = 0;
        Escenas.Nuevo<CoroutineUtilities>("Espera").StartCoroutine(Esperar());
        Host.Run(0.375f);
        Assert.False(terminada);
        Host.Run(0.25f);
        Assert.True(terminada);
    }
}
