/*
 * These tests let the character run through a level by advancing frames, then check what the end
 * zone and the camera turn zone do. CorrerHasta steps 0.125 s frames up to 200 times, which is 25
 * s, and fails if the condition never holds. The screen-size theory sets the screen before
 * loading, because GirarCamara corrects its offsets at load.
 */
using UnityEngine;
using Xunit;

/// <summary>The final level zone and the camera turn zone, reached by the running character.</summary>
public class NivelTests : Prueba {
    static AudioSource Musica => Buscar<AudioSource>("/Sonidos/MusicaGeneral");

    static void CorrerHasta (System.Func<bool> condicion) {
        for (int i = 0; i < 200 && !condicion(); i++) Host.Frame(0.125f);
        Assert.True(condicion());
    }

    [Fact]
    public void LaZonaFinalTerminaElNivelYCargaElSiguiente () {
        Cargar("ciudad-01");
        Musica.Play();
        ControlPersonaje personaje = Buscar<ControlPersonaje>("/Personaje");
        // Reaching the end takes away the character's permission to move, removes the drag
        // controller, records one score and logs the first completion of level 0-0.
        CorrerHasta(() => !personaje.permisoMover);
        Assert.Null(GameObject.Find("/Menu/MenuEnergia/ControladorArrastrar"));
        Assert.Single(Buscar<GestorPartida>("/GestorPartida").PuntuacionesNivelesEscenarioSel());
        Assert.Contains("Level First Completed {level=0-0}", log.ToString());

        // At 1.5 s the background panel is partway through its fade and the music partway down; by
        // 2 s "ciudad-02" is loaded with nivelSel 1 and the music playing at full volume.
        Host.Run(1.5f);
        Assert.InRange(Buscar<CanvasGroup>("/Menu/PanelesUI/PanelFondo").alpha, 0.1f, 0.99f);
        Assert.InRange(Musica.volume, 0.01f, 0.9f);

        Host.Run(0.5f);
        Assert.Equal("ciudad-02", Escena);
        Assert.Equal(1, GestorPartida.nivelSel);
        Assert.True(Musica.isPlaying);
        Assert.Equal(1f, Musica.volume);
    }

    [Fact]
    public void TrasElUltimoNivelVuelveALaSeleccionSinMusica () {
        // After the last level, index 15, the game returns to level selection with the music
        // stopped.
        GestorPartida.nivelSel = 15;
        Cargar("ciudad-16");
        Musica.Play();
        Host.Run(8f);
        Assert.Equal("4-seleccion niveles", Escena);
        Assert.False(Musica.isPlaying);
    }

    [Fact]
    public void ElGiroDaLosOffsetsALaCamaraYLaDireccionAlPersonaje () {
        Cargar("ciudad-01");
        ControlCamara camara = Buscar<ControlCamara>("/PackCamara");
        ControlPersonaje personaje = Buscar<ControlPersonaje>("/Personaje");
        Rigidbody cuerpo = Buscar<Rigidbody>("/Personaje");
        // When the camera starts applying a new offset, the turn has set its target offsets and
        // switched the character's direction from x to z. Mid-turn, x speed is 2; after 3 s the
        // camera has reached the offset and follows the body, and z speed is 6.
        CorrerHasta(() => camara.aplicarNuevoOffset);
        Assert.Equal(new Vector3(-8f, 1f, 0f), camara.nuevoOffsetObjetivo);
        Assert.Equal(new Vector3(0f, -1f, 0f), camara.nuevoOffsetPosicionTargetRotacion);
        Assert.Equal((0f, 1f), (personaje.avanceX, personaje.avanceZ));
        Assert.Equal(2f, cuerpo.velocity.x);  // 6 / 3

        Host.Run(3f);
        Assert.True((camara.offsetObjetivo - camara.nuevoOffsetObjetivo).magnitude < 0.01f);
        Assert.True((cuerpo.transform.position + camara.offsetObjetivo - camara.transform.position).magnitude < 0.01f);
        Assert.Equal(6f, cuerpo.velocity.z);
    }

    [Theory]
    [InlineData(2048, 1536, 264, 1f)]             // Grande4_3, 9.7 pulgadas
    [InlineData(2560, 1440, 280, 0.421875f)]      // Grande: 1 / (4/3)^3
    [InlineData(1920, 1080, 400, 0f)]             // Normal
    public void LosOffsetsDelGiroSeCorrigenSegunElDispositivo (int ancho, int alto, float dpi, float factor) {
        Screen.width = ancho;
        Screen.height = alto;
        Screen.dpi = dpi;
        Cargar("ciudad-01");
        GirarCamara giro = Buscar<GirarCamara>("/GirarCamara");
        // The factor scales both the correction vector (-2, 2, -4) and the y offset: 1 on a large
        // 4:3 screen, 1 / (4/3)^3 = 0.421875 on another large screen, and 0 on a normal one.
        Assert.True((giro.offsetObjetivo - (new Vector3(-8f, 1f, 0f) + new Vector3(-2f, 2f, -4f) * factor)).magnitude < 0.001f);
        Assert.True((giro.offsetPosicionTargetRotacion - new Vector3(0f, -1f + factor, 0f)).magnitude < 0.001f);
    }
}
