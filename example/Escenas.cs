/*
 * Registers one builder per scene in Host.buildSettings and builds each scene's objects from code,
 * with the names and field values the scripts look for. Every builder starts with
 * ConstruirComunes, which makes the persistent objects only the first time and an EventSystem on
 * every call. Objeto and Nuevo create every object at the root unless a parent is given, so
 * lookups such as GameObject.Find("/Personaje") find them. Registrar reads the level counts
 * through GestorPartida's static escenarioSel, so it changes that value while it enumerates and
 * then restores it.
 */
using System.Reflection;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// La parte del editor de Unity: las build settings y el contenido de cada escena, con los objetos
/// en las rutas que buscan los scripts y los campos puestos como en el inspector.
/// </summary>
public static class Escenas {

    /// <summary>
    /// Entries are added in order, so the map scene comes first. Worked count: NumEscenarios is 6,
    /// scenarios 0 to 4 have 16 levels each ("ciudad-01" to "ciudad-16", and so on), and scenario 5
    /// has the single level "the-end", which gives 3 + 80 + 1 = 84 entries.
    /// </summary>
    public static void Registrar () {
        Host.buildSettings.Add(("3-seleccion escenario", ConstruirMapa));
        Host.buildSettings.Add(("2-home", ConstruirHome));
        Host.buildSettings.Add(("4-seleccion niveles", ConstruirComunes));
        // NumNivelesEscenarioSel only reads the selected scenario, so the loop has to set
        // escenarioSel. The saved value is put back at the end, so registering leaves the
        // selection as it was.
        int escenarioSel = GestorPartida.escenarioSel;
        for (int escenario = 0; escenario < GestorPartida.NumEscenarios(); escenario++) {
            GestorPartida.escenarioSel = escenario;
            for (int nivel = 0; nivel < GestorPartida.NumNivelesEscenarioSel(); nivel++) {
                string nombre = GestorPartida.NombreEscenaEnUnityDel(nivel, escenario);
                Host.buildSettings.Add((nombre, nombre == "the-end" ? ConstruirComunes : ConstruirNivel));
            }
        }
        GestorPartida.escenarioSel = escenarioSel;
    }

    public static GameObject Objeto (string nombre, GameObject padre = null) {
        GameObject go = new GameObject(nombre);
        if (padre != null) go.transform.parent = padre.transform;
        return go;
    }

    public static T Nuevo<T> (string nombre, GameObject padre = null) where T : Component {
        return Objeto(nombre, padre).AddComponent<T>();
    }

    // Los objetos persistentes se crean con la primera escena; el EventSystem es de cada escena.
    static void ConstruirComunes () {
        // A GestorPartida object at the root means an earlier scene already built the persistent
        // objects, and creating them again would duplicate them.
        if (GameObject.Find("/GestorPartida") == null) {
            Nuevo<GestorPartida>("GestorPartida").gameObject.AddComponent<ObjetoPersistenteEntreEscenas>();
            Nuevo<NoodleBackHandler>("NoodleBackHandler").gameObject.AddComponent<ObjetoPersistenteEntreEscenas>();
            GameObject sonidos = Nuevo<ObjetoPersistenteEntreEscenas>("Sonidos").gameObject;
            // The AudioSource is added before ControlMusicaGeneral because that script's Awake
            // fetches it. The resulting path is "/Sonidos/MusicaGeneral".
            Nuevo<AudioSource>("MusicaGeneral", sonidos).gameObject.AddComponent<ControlMusicaGeneral>();
            Nuevo<AudioSource>("GUI_In", sonidos);
            Nuevo<AudioSource>("GUI_Out", sonidos);
        }
        Nuevo<EventSystem>("EventSystem").gameObject.AddComponent<PhysicalDragThreshold>();
    }

    static void PanelFadeInOut (GameObject canvas) {
        Nuevo<CanvasGroup>("PanelFadeInOut", canvas).gameObject.AddComponent<ControlPanelFadeInOut>();
    }

    static void ConstruirHome () {
        ConstruirComunes();
        PanelFadeInOut(Objeto("Canvas"));
        Nuevo<GenerarBotonesEscenarios>("BotonesEscenarios");
    }

    static void ConstruirMapa () {
        ConstruirComunes();
        GameObject menu = Objeto("Menu");
        PanelFadeInOut(Objeto("Canvas", menu));
        ControlMenuMapa mapa = Nuevo<ControlMenuMapa>("Mapa");
        mapa.botonPauseEnMenuMapa = Nuevo<Button>("BotonPause", menu);
        mapa.botonAuxFocoMapa = Nuevo<ControlFocoBoton>("BotonAuxFocoMapa", menu);
        mapa.transformCamaraDesplazar = Objeto("Camara", mapa.gameObject).transform;
        // There is one camera x value per scenario, spaced 20 apart, and there are five of them,
        // the same number as in the escenarios array below.
        mapa.posXCamaraEscenariosCentrados = new float[] { 0f, -20f, -40f, -60f, -80f };
        mapa.escenarios = new GameObject[5];
        for (int i = 0; i < mapa.escenarios.Length; i++) {
            mapa.escenarios[i] = Nuevo<TapGesture>("Escenario" + i, mapa.gameObject).gameObject;
            Nuevo<TextMesh>("nombreEscenario", mapa.escenarios[i]);
            // Scenario 0 gets no padlock, which matches EscenarioBloqueado, since that method
            // never locks scenario 0.
            if (i != 0) Objeto("candado", mapa.escenarios[i]);
        }
        mapa.panelScroll = Nuevo<PressGesture>("PanelScroll", mapa.gameObject).gameObject;
        mapa.panelScroll.AddComponent<TransformGesture>();
        mapa.panelScroll.AddComponent<FlickGesture>();
    }

    static void ConstruirNivel () {
        ConstruirComunes();
        DatosNivel datosNivel = Nuevo<DatosNivel>("Nivel");
        datosNivel.correccionOffsetPosicionTargetRotacion_Grande4_3 = new Vector3(0f, 1f, 0f);
        datosNivel.correccionOffsetObjetivo_Grande4_3 = new Vector3(-2f, 2f, -4f);
        ControlCargaNiveles controlCargaNiveles = Nuevo<ControlCargaNiveles>("ControlCargaNiveles");
        Nuevo<ControlCamara>("PackCamara");
        // The Rigidbody goes on before ControlPersonaje because that script's Awake reads it. It
        // is also the Rigidbody the trigger zones below need, since Unity reports trigger contacts
        // only when at least one side has a Rigidbody.
        GameObject personaje = Nuevo<Rigidbody>("Personaje").gameObject;
        personaje.AddComponent<BoxCollider>();
        personaje.AddComponent<ControlPersonaje>();
        // El personaje avanza en x hasta el giro de cámara, que lo lleva en z hasta el final del nivel.
        GirarCamara giro = Zona<GirarCamara>("GirarCamara", new Vector3(10f, 0f, 0f), new Vector3(1f, 4f, 1f));
        giro.avanceX = 0f;
        giro.avanceZ = 1f;
        giro.offsetObjetivo = new Vector3(-8f, 1f, 0f);
        // Worked extent: a centre of (15, 0, 8) and a size of (30, 4, 1) cover x from 0 to 30 and
        // z from 7.5 to 8.5.
        Zona<ActivarNivelFinal>("NivelFinal", new Vector3(15f, 0f, 8f), new Vector3(30f, 4f, 1f));

        GameObject menu = Objeto("Menu");
        ControlPanelesUI panelesUI = Nuevo<ControlPanelesUI>("PanelesUI", menu);
        panelesUI.panelFondo = Nuevo<CanvasGroup>("PanelFondo", panelesUI.gameObject);
        // PanelFondo starts transparent and inactive. FadeInPanelFondo activates it before fading
        // its alpha.
        panelesUI.panelFondo.alpha = 0f;
        panelesUI.panelFondo.gameObject.SetActive(false);
        ControlMenuEnergia menuEnergia = Nuevo<ControlMenuEnergia>("MenuEnergia", menu);
        menuEnergia.controladorArrastrar = Objeto("ControladorArrastrar", menuEnergia.gameObject);
        PanelFadeInOut(Objeto("Canvas", menu));
        ControlFiltrosColor filtros = Nuevo<ControlFiltrosColor>("FiltrosColor", menu);
        filtros.botonFiltroArriba = Objeto("BotonFiltroArriba", filtros.gameObject);
        filtros.botonFiltroAbajo = Objeto("BotonFiltroAbajo", filtros.gameObject);
        filtros.botonFiltroDerecha = Objeto("BotonFiltroDerecha", filtros.gameObject);

        // Panel de herramientas de desarrollo: cada campo que queda vacío es un objeto hijo con su widget.
        ControlMenuHerramientasDesarrollo herramientas = Nuevo<ControlMenuHerramientasDesarrollo>("HerramientasDesarrollo", menu);
        herramientas.controlCargaNiveles = controlCargaNiveles;
        herramientas.controlFiltrosColor = filtros;
        herramientas.controlMenuEnergia = menuEnergia;
        // Only fields that are still null get filled. Each one gets a child object named after the
        // field, assigned either as the GameObject itself or as a new component of the field's
        // type. The three fields set above are not null, so they are kept, and value-type fields
        // are never null, so they are skipped.
        foreach (FieldInfo campo in typeof(ControlMenuHerramientasDesarrollo).GetFields()) {
            if (campo.GetValue(herramientas) == null) {
                GameObject widget = Objeto(campo.Name, herramientas.gameObject);
                campo.SetValue(herramientas, campo.FieldType == typeof(GameObject) ? widget : widget.AddComponent(campo.FieldType));
            }
        }
        herramientas.botonVerHerramientasDesarrollo.AddComponent<TapGesture>();
    }

    public static T Zona<T> (string nombre, Vector3 posicion, Vector3 tamano) where T : Component {
        // The zone is a root object with a trigger BoxCollider of the given size at the given
        // position. The T component is added to that same object and returned so its fields can be
        // set.
        BoxCollider zona = Nuevo<BoxCollider>(nombre);
        zona.isTrigger = true;
        zona.size = tamano;
        zona.transform.position = posicion;
        return zona.gameObject.AddComponent<T>();
    }
}
