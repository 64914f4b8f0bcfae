using TouchScript.Examples;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>Zones that push the character, tweened decorations, object lifetime and small helpers.</summary>
public class ComponentesTests : Prueba {

    /// <summary>
    /// Builds a body with the given velocity and a collider inside a 10-unit zone of type T. It
    /// then runs two 0.125 s frames and returns the body for inspection.
    /// </summary>
    static Rigidbody PersonajeEnZona<T> (Vector3 velocidad) where T : Component {
        Rigidbody personaje = null;
        Host.Build(() => {
            personaje = Escenas.Nuevo<Rigidbody>("Personaje");
            personaje.velocity = velocidad;
            personaje.gameObject.AddComponent<BoxCollider>();
            Escenas.Zona<T>("Zona", Vector3.zero, new Vector3(10f, 10f, 10f));
        });
        Host.Frame(0.125f);
        Host.Frame(0.125f);
        return personaje;
    }

    [Fact]
    public void LaSalidaDeLaPoleaEmpujaHaciaArriba () {
        // 500 * 0.125 * 0.125 = 7.8125 of upward velocity.
        Assert.Equal(500f * 0.125f * 0.125f, PersonajeEnZona<ImpulsoVerticalSalirPolea>(Vector3.zero).velocity.y);
    }

    /// <summary>
    /// Speeds of magnitude 0.5 gain 7.8125 in their own direction. Speeds of 2 and 0 are left
    /// alone, so the push acts only inside a speed window.
    /// </summary>
    [Theory]
    [InlineData(0.5f, 0.5f + 7.8125f)]
    [InlineData(-0.5f, -0.5f - 7.8125f)]
    [InlineData(2f, 2f)]
    [InlineData(-2f, -2f)]
    [InlineData(0f, 0f)]
    public void LaSalidaDelAscensorSoloEmpujaEnSuVentanaDeVelocidad (float vx, float vxEsperada) {
        Assert.Equal(vxEsperada, PersonajeEnZona<SalirAscensor>(new Vector3(vx, 0f, 0f)).velocity.x);
    }

    [Fact]
    public void LaFlechaSeMueveConElTiempoParado () {
        // With time stopped, the arrow still reaches -20 after 0.35 s and returns to 0 after
        // another 0.35 s.
        Time.timeScale = 0;
        Transform flecha = Escenas.Nuevo<NivelxMoverFlechaInstruccionesFiltro>("Flecha").transform;
        Host.Frame(0f);
        Host.Frame(0.35f);
        Assert.Equal(-20f, flecha.localPosition.x);
        Host.Frame(0.35f);
        Assert.Equal(0f, flecha.localPosition.x);
    }

    [Fact]
    public void ElCuboGiraYVuelve () {
        Transform cubo = Escenas.Nuevo<PruRotarCuboDOTween>("Cubo").transform;
        Host.Frame(1f);
        // One full turn in the first second, then back to 0 in the next.
        Assert.Equal(360f, cubo.localEulerAngles.y);
        Host.Frame(1f);
        Assert.Equal(0f, cubo.localEulerAngles.y);
    }

    [Fact]
    public void ObjetosQueSeDestruyen () {
        // NoodleDestroyOnAndroid removes its object on the first frame.
        Escenas.Nuevo<NoodleDestroyOnAndroid>("Android");
        Escenas.Nuevo<KillMe>("KillMe").Delay = 0.5f;
        Escenas.Nuevo<ProgramarAutodestruccion>("Autodestruccion").IniciarCuentaAtras(1f);
        ProgramarAutodestruccion cancelada = Escenas.Nuevo<ProgramarAutodestruccion>("Cancelada");
        cancelada.IniciarCuentaAtras(1f);
        Host.Frame(0.125f);
        Assert.Null(GameObject.Find("/Android"));
        Assert.NotNull(GameObject.Find("/KillMe"));
        // Deactivating the object during its countdown cancels it, and reactivating it does not
        // restart it.
        cancelada.gameObject.SetActive(false);
        Host.Run(0.5f);
        Assert.Null(GameObject.Find("/KillMe"));
        Assert.NotNull(GameObject.Find("/Autodestruccion"));
        Host.Run(0.5f);
        Assert.Null(GameObject.Find("/Autodestruccion"));
        cancelada.gameObject.SetActive(true);
        Host.Run(1f);
        Assert.NotNull(GameObject.Find("/Cancelada"));
    }

    [Fact]
    public void ElObjetoPersistenteSigueTrasCargarEscena () {
        Escenas.Nuevo<ObjetoPersistenteEntreEscenas>("Persistente");
        Escenas.Nuevo<ObjetoPersistenteEntreEscenas>("Hijo", Escenas.Objeto("Padre"));
        // An object that is not at the root logs a warning. Only the root object survives the
        // load, and its sibling parent does not.
        Assert.Contains("no esta en la raiz de la jerarquia", log.ToString());
        Cargar("2-home");
        Assert.NotNull(GameObject.Find("/Persistente"));
        Assert.Null(GameObject.Find("/Padre"));
    }

    [Fact]
    public void OcultarRender () {
        Renderer oculto = null, visible = null;
        Host.Build(() => {
            oculto = Escenas.Nuevo<Renderer>("Oculto");
            oculto.gameObject.AddComponent<OcultarRenderEnAwake>();
            visible = Escenas.Nuevo<Renderer>("Visible");
            visible.gameObject.AddComponent<OcultarRenderEnAwake>().ocultar = false;
        });
        // The default of ocultar hides the renderer in Awake.
        Assert.False(oculto.enabled);
        Assert.True(visible.enabled);
    }

    [Fact]
    public void SoloLaPinyataMuestraSusObjetos () {
        // Created before the Pinyata type is selected, so it hides itself.
        GameObject normal = Escenas.Nuevo<OcultarSiTipoJuegoSelNoEsPinyata>("Normal").gameObject;
        GestorPartida.tipoJuegoSel = (int)GestorPartida.TipoJuego.Pinyata;
        GameObject pinyata = Escenas.Nuevo<OcultarSiTipoJuegoSelNoEsPinyata>("Pinyata").gameObject;
        Assert.False(normal.activeSelf);
        Assert.True(pinyata.activeSelf);
    }

    [Fact]
    public void ElUmbralDeArrastreVaEnCentimetros () {
        Screen.dpi = 160;
        Cargar("2-home");
        // At 160 dpi the threshold comes to 31 pixels.
        Assert.Equal(31, EventSystem.current.pixelDragThreshold);
    }

    [Fact]
    public void LosSonidosDeLaInterfazSuenanSiExisten () {
        SonidosUI sonidos = Escenas.Nuevo<SonidosUI>("SonidosUI");
        // With no sounds in the scene this call must not fail.
        sonidos.SonidosGUI_In();
        Cargar("2-home");
        sonidos = Escenas.Nuevo<SonidosUI>("SonidosUI");
        sonidos.SonidosGUI_Out();
        Assert.True(Buscar<AudioSource>("/Sonidos/GUI_Out").isPlaying);
        Assert.False(Buscar<AudioSource>("/Sonidos/GUI_In").isPlaying);
    }
}
