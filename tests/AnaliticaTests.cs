using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Analytics events and the rating request.</summary>
public class AnaliticaTests : Prueba {

    [Fact]
    public void CadaEventoLlegaALaAnaliticaConSusParametros () {
        NoodleFlurryHandler.AdClicked("banner");
        NoodleFlurryHandler.freeLivesClaimed(3);
        NoodleFlurryHandler.adsEnabled();
        NoodleFlurryHandler.incentivizedLivesButtonPressed();
        NoodleFlurryHandler.purchaseInfiniteButtonPressed();
        NoodleFlurryHandler.infinitePurchased();
        NoodleFlurryHandler.lostLife(1, 2);
        NoodleFlurryHandler.lostLifePinyata(3, 4);
        string texto = log.ToString();
        foreach (string evento in new[] { "Ad Clicked {type=banner}", "Free Lives Claimed {number=3}", "Ads Enabled", "Incentivized Lives Button Pressed",
                                          "Purchase Infinite Button Pressed", "Infinite Lives Purchased", "Lost Life {level=1-2}", "Pinyata-Lost Life {level=3-4}" }) {
            Assert.Contains("FlurryAnalytics.logEvent: " + evento, texto);
        }
    }

    [Fact]
    public void ElFinDeNivelSeGuardaYComunicaPorTipoDeJuego () {
        Cargar("2-home");
        Assert.Contains("FlurryAnalytics.startSession", log.ToString());
        GestorPartida gestor = Buscar<GestorPartida>("/GestorPartida");
        GestorPartida.tipoJuegoSel = (int)GestorPartida.TipoJuego.Pinyata;
        GestorPartida.nivelSel = 2;
        gestor.ActualizarFinDeNivelSelOkSinAgua();
        gestor.ActualizarFinDeNivelSelOkSinAgua();
        string texto = log.ToString();
        // Completing the same level twice logs Level Completed both times but First Completed only
        // once, and with the Pinyata type selected the event name carries the "Pinyata-" prefix.
        Assert.Equal(2, Regex.Matches(texto, "Pinyata-Level Completed \\{level=0-2\\}").Count);
        Assert.Single(Regex.Matches(texto, "Pinyata-Level First Completed \\{level=0-2\\}"));
        // Scores for a Pinyata level go only to the Pinyata list, never to the normal one.
        Assert.Single(gestor.PuntuacionesNivelesPinyataEscenarioSel());
        Assert.Empty(gestor.PuntuacionesNivelesEscenarioSel());
        // Clearing the selected level empties its Pinyata scores.
        gestor.BorrarDatosNivelSel();
        Assert.Empty(gestor.PuntuacionesNivelesPinyataEscenarioSel());
    }

    [Fact]
    public void LaValoracionSePideConProgresoYUnaVezCada24Horas () {
        Cargar("2-home");
        GestorPartida gestor = Buscar<GestorPartida>("/GestorPartida");
        int Peticiones () => Regex.Matches(log.ToString(), "askForReviewNow: Do you like the game\\?").Count;
        // Fifteen scored levels are below the threshold for asking for a rating.
        for (GestorPartida.nivelSel = 0; GestorPartida.nivelSel < 15; GestorPartida.nivelSel++) gestor.ActualizarFinDeNivelSelOkSinAgua();
        NoodleFlurryHandler.ShowRateGamePopup();
        Assert.Equal(0, Peticiones());
        gestor.ActualizarFinDeNivelSelOkSinAgua();  // 16 niveles con puntos
        NoodleFlurryHandler.ShowRateGamePopup();
        Assert.Equal(1, Peticiones());
        GestorPartida.escenarioSel = 1;
        // A second request within 24 hours is suppressed, even after the selected scenario
        // changes.
        NoodleFlurryHandler.ShowRateGamePopup();
        Assert.Equal(1, Peticiones());
        // Moving "timeAsked" back 25 hours puts the last request outside the 24-hour window, so
        // the next call asks again.
        PlayerPrefs.SetString("timeAsked", DateTime.Now.AddHours(-25).ToString());
        NoodleFlurryHandler.ShowRateGamePopup();
        Assert.Equal(2, Peticiones());
    }
}
