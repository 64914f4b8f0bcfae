/*
 * Drives an in-game development-tools panel. Start hides the panel, makes the time-scale and
 * filter-duration canvases follow the visibility of the tools button, loads stored values into the
 * widgets, listens for taps on that button and applies the direction-control and FPS settings,
 * then hides its own GameObject unless GestorPartida.enableDevelopmentTools is set. A tap on the
 * button refreshes the widgets from PlayerPrefs and GestorPartida and pauses the game with
 * Time.timeScale 0 while the panel is open. The public handlers write widget values back to
 * PlayerPrefs or GestorPartida, and the navigation handlers fade the background for half a second
 * before loading a scene or reloading the current level.
 */
using UnityEngine;
using System.Collections;
using TouchScript.Gestures;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControlMenuHerramientasDesarrollo : MonoBehaviour {
	public GameObject botonVerHerramientasDesarrollo;
    public GameObject canvasPanelHerramientasDesarrollo;
    public GameObject canvasModificarTimeScale;
    public GameObject canvasModificarDuracionFiltroIn;
	public ControlCargaNiveles controlCargaNiveles;
	public InputField numNivel;
	public Text numerosNivelesValidos;
	public Text nombreNivelEscenaUnity;
	public Toggle controlDireccionConBotones;
	public GameObject direccionConBotones;
	public GameObject direccionConGestos;
	public ControlFiltrosColor controlFiltrosColor;
    public ControlMenuEnergia controlMenuEnergia;
	public Toggle vidasInfinitas;
	public InputField numVidas;
    public Toggle mostrarFPS;
    public GameObject visorFPS;
	public Toggle filtroArribaInventario;
	public Toggle filtroAbajoInventario;
	public Toggle filtroDerechaInventario;
    public Slider volumenMusica;
    public InputField numVidasResetPartida;
    public InputField idHapticFeedbackExplosionType;
	private ControlPanelesUI controlPanelesUI;
	private ControlMusicaGeneral controlMusicaGeneral;

    void Awake(){
		// Unlike the music lookup below, this result is used without a null check, so
		// /Menu/PanelesUI must exist when Awake runs; both fade coroutines depend on it.
		controlPanelesUI = GameObject.Find ("/Menu/PanelesUI").GetComponent<ControlPanelesUI>();
        GameObject localizadorControlMusicaGeneral = null;
        localizadorControlMusicaGeneral = GameObject.Find("/Sonidos/MusicaGeneral");
        // The music controller is optional: it stays null when /Sonidos/MusicaGeneral is absent,
        // and ActualizarVolumenMusica skips it in that case.
        if (localizadorControlMusicaGeneral != null) {
            controlMusicaGeneral = localizadorControlMusicaGeneral.GetComponent<ControlMusicaGeneral>();
        }
    }

    // Use this for initialization
    void Start () {
        canvasPanelHerramientasDesarrollo.SetActive(false);
        // Both canvases track the button's activeSelf, the same rule
        // CambiarVisibilidadBotonHerramientasDesarrollo applies when it toggles the button.
        canvasModificarTimeScale.SetActive(botonVerHerramientasDesarrollo.activeSelf);
        canvasModificarDuracionFiltroIn.SetActive(botonVerHerramientasDesarrollo.activeSelf);
        RefrescarValoresMenuHerramientasDesarrollo();
		botonVerHerramientasDesarrollo.GetComponent<TapGesture>().Tapped+= TappedHandler;
		ActualizarControlDireccion();
		ActualizarMostrarFPS();
		// Done last, so the widgets, the tap handler, the direction control and the FPS viewer are
		// all set up even when the tools end up hidden.
		gameObject.SetActive(GestorPartida.enableDevelopmentTools);
	}

	private void RefrescarValoresMenuHerramientasDesarrollo(){
		// With no stored preference the default 1 selects direction by buttons.
		controlDireccionConBotones.isOn = (PlayerPrefs.GetInt ("controlDireccionConBotones", 1) == 1);
		vidasInfinitas.isOn = GameObject.Find ("/GestorPartida").GetComponent<GestorPartida> ().HayVidasInfinitas ();
		numVidas.text = GameObject.Find ("/GestorPartida").GetComponent<GestorPartida> ().VidasActuales ().ToString ();
		// The lives field is locked while infinite lives is on; ActualizarVidasInfinitas keeps
		// this in step when the toggle changes.
		numVidas.interactable = !vidasInfinitas.isOn;
        mostrarFPS.isOn = (PlayerPrefs.GetInt("mostrarFPS", 0) == 1);
        // The Pinyata game type keeps its own set of inventory filter keys. Every other type shares
        // the plain keys.
        switch (GestorPartida.tipoJuegoSel) {
		case (int)GestorPartida.TipoJuego.Pinyata:
            filtroArribaInventario.isOn = (PlayerPrefs.GetInt("filtroArribaPinyataEnInventario", 0) == 1);
			filtroAbajoInventario.isOn = (PlayerPrefs.GetInt("filtroAbajoPinyataEnInventario", 0) == 1);
			filtroDerechaInventario.isOn = (PlayerPrefs.GetInt("filtroDerechaPinyataEnInventario", 0) == 1);
			break;
		default:
            filtroArribaInventario.isOn = (PlayerPrefs.GetInt("filtroArribaEnInventario", 0) == 1);
            filtroAbajoInventario.isOn = (PlayerPrefs.GetInt("filtroAbajoEnInventario", 0) == 1);
            filtroDerechaInventario.isOn = (PlayerPrefs.GetInt("filtroDerechaEnInventario", 0) == 1);
            break;
		}
		numNivel.text = GestorPartida.nivelSel.ToString();
		// Shows the valid level range; with 12 levels in the selected scenario the label reads
		// "[0-11]".
		numerosNivelesValidos.text = "[0-" + (GestorPartida.NumNivelesEscenarioSel()-1).ToString() + "]";
        volumenMusica.value = PlayerPrefs.GetInt("volumenMusica", 100);
        // The defaults 30 and 3 here match the fallbacks used by the matching setter methods
        // below.
        numVidasResetPartida.text = PlayerPrefs.GetInt("numVidasResetPartida", 30).ToString();
        idHapticFeedbackExplosionType.text = PlayerPrefs.GetInt("idHapticFeedbackExplosionType", 3).ToString();
    }

    private void TappedHandler(object sender, System.EventArgs e){
		TapGesture tapGestureOriginal = (TapGesture)sender;

		// Only taps that come from the tools button open the panel.
		if (tapGestureOriginal.gameObject == botonVerHerramientasDesarrollo) {
            ActivarPanelConfig();
            
        }
	}

	public void ActivarPanelConfig(){
		RefrescarValoresMenuHerramientasDesarrollo ();
		// Freezes scaled time while the panel is open. DesactivarPanelConfig, IrHome and
		// DesbloquearTodosLosNiveles set it back to 1, which the coroutines need because
		// WaitForSeconds counts scaled time and would never finish at timeScale 0.
		Time.timeScale = 0;
		canvasPanelHerramientasDesarrollo.SetActive (true);
	}

	public void DesactivarPanelConfig(){
		canvasPanelHerramientasDesarrollo.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Persists the toggle as 1 or 0 and keeps exactly one of the two direction-control objects
	/// active.
	/// </summary>
	public void ActualizarControlDireccion(){
		if (controlDireccionConBotones.isOn) {
			PlayerPrefs.SetInt ("controlDireccionConBotones", 1);
			direccionConBotones.SetActive (true);
			direccionConGestos.SetActive (false);
		} else {
			PlayerPrefs.SetInt ("controlDireccionConBotones", 0);
			direccionConBotones.SetActive (false);
			direccionConGestos.SetActive (true);
		}
	}

	public void ActualizarVidasInfinitas(){
		GameObject.Find ("/GestorPartida").GetComponent<GestorPartida> ().ActualizarOpcionVidasInfinitas(vidasInfinitas.isOn);
		numVidas.interactable = !vidasInfinitas.isOn;
	}

	/// <summary>
	/// Text that does not parse leaves both the field and the lives unchanged; "5" sets five lives,
	/// while "-3" rewrites the field with the current lives count.
	/// </summary>
	public void ActualizarNumeroVidas(){
		Debug.Log("ControlMenuHerramientasDesarrollo => ActualizarNumeroVidas ()");
		int num=0;
		if (int.TryParse (numVidas.text, out num)) {
			if (num >= 0) {
				GameObject.Find ("/GestorPartida").GetComponent<GestorPartida> ().ActualizarNumVidas (num);
			} else {
				numVidas.text = GameObject.Find ("/GestorPartida").GetComponent<GestorPartida> ().VidasActuales ().ToString ();
			}
		}
	}

    public void ActualizarNumeroVidasResetPartida () {
        // The stored value (default 30) is read first and then used as the fallback on the restore
        // line, so a negative entry just puts the stored value back in the field.
        int numVidasResetPartidaRecomendadoPorDefecto = PlayerPrefs.GetInt("numVidasResetPartida", 30);
        int num=0;
        if (int.TryParse (numVidasResetPartida.text, out num)) {
            if (num >= 0) {
                PlayerPrefs.SetInt ("numVidasResetPartida", num);
            } else {
                numVidasResetPartida.text = PlayerPrefs.GetInt("numVidasResetPartida", numVidasResetPartidaRecomendadoPorDefecto).ToString();
            }
        }
    }


    public void ActualizarIdHapticFeedbackExplosionType () {
        int num = 0;
        if (int.TryParse (idHapticFeedbackExplosionType.text, out num)) {
            // Only the upper bound is checked: any parsed value below 7, negatives included, is
            // stored, while 7 or more restores the field to the stored id (default 3).
            if (num < 7) {
                PlayerPrefs.SetInt ("idHapticFeedbackExplosionType", num);
            } else {
                idHapticFeedbackExplosionType.text = PlayerPrefs.GetInt("idHapticFeedbackExplosionType", 3).ToString();
            }
        }
    }

    public void ActualizarMostrarFPS(){
		if (mostrarFPS.isOn) {
			PlayerPrefs.SetInt ("mostrarFPS", 1);
		} else {
			PlayerPrefs.SetInt ("mostrarFPS", 0);
		}
        // The viewer appears only when the toggle is on and the development tools are enabled,
        // though the preference is saved either way.
        visorFPS.SetActive(mostrarFPS.isOn && GestorPartida.enableDevelopmentTools);
    }

    /// <summary>
    /// Each of the three filter handlers writes 1 or 0 under the key for the current game type,
    /// using the same Pinyata split as the refresh method, then asks controlFiltrosColor to rebuild
    /// the inventory buttons.
    /// </summary>
    public void ActualizarFiltroArribaInventario(){
		switch (GestorPartida.tipoJuegoSel) {
		case (int)GestorPartida.TipoJuego.Pinyata:
			if (filtroArribaInventario.isOn) {
				PlayerPrefs.SetInt ("filtroArribaPinyataEnInventario", 1);
			} else {
				PlayerPrefs.SetInt ("filtroArribaPinyataEnInventario", 0);
			}
			break;
		default:
			if (filtroArribaInventario.isOn) {
				PlayerPrefs.SetInt ("filtroArribaEnInventario", 1);
			} else {
				PlayerPrefs.SetInt ("filtroArribaEnInventario", 0);
			}
			break;
		}
		controlFiltrosColor.ActualizarBotonesInventario ();
	}

	public void ActualizarFiltroAbajoInventario(){
		switch (GestorPartida.tipoJuegoSel) {
		case (int)GestorPartida.TipoJuego.Pinyata:
			if (filtroAbajoInventario.isOn) {
				PlayerPrefs.SetInt ("filtroAbajoPinyataEnInventario", 1);
			} else {
				PlayerPrefs.SetInt ("filtroAbajoPinyataEnInventario", 0);
			}
			break;
		default:
			if (filtroAbajoInventario.isOn) {
				PlayerPrefs.SetInt ("filtroAbajoEnInventario", 1);
			} else {
				PlayerPrefs.SetInt ("filtroAbajoEnInventario", 0);
			}
			break;
		}
		controlFiltrosColor.ActualizarBotonesInventario ();
	}

	public void ActualizarFiltroDerechaInventario(){
		switch (GestorPartida.tipoJuegoSel) {
		case (int)GestorPartida.TipoJuego.Pinyata:
			if (filtroDerechaInventario.isOn) {
				PlayerPrefs.SetInt ("filtroDerechaPinyataEnInventario", 1);
			} else {
				PlayerPrefs.SetInt ("filtroDerechaPinyataEnInventario", 0);
			}
			break;
		default:
			if (filtroDerechaInventario.isOn) {
				PlayerPrefs.SetInt ("filtroDerechaEnInventario", 1);
			} else {
				PlayerPrefs.SetInt ("filtroDerechaEnInventario", 0);
			}
			break;
		}
        controlFiltrosColor.ActualizarBotonesInventario();
	}

    public void IrHome () {
        // Reset before leaving because the panel may have paused time, and the WaitForSeconds in
        // ProgramarIrEscena counts scaled time.
        Time.timeScale = 1;
        StartCoroutine(ProgramarIrEscena("2-home"));
    }

    IEnumerator ProgramarIrEscena(string nombreEscena) {
        float duracionFade = 0.5f;
        controlPanelesUI.FadeInPanelFondo(1f, duracionFade);
		// Waits exactly as long as the background fade before switching scenes.
		yield return new WaitForSeconds (duracionFade);
        SceneManager.LoadScene(nombreEscena);
	}


    public void IrNivel () {
		int num = 0;
		// Accepts only whole numbers from 0 to NumNivelesEscenarioSel() - 1; anything else does
		// nothing.
		if (int.TryParse(numNivel.text, out num) && num >= 0 && num < GestorPartida.NumNivelesEscenarioSel()) {
			GameObject.Find ("/Menu/MenuEnergia").GetComponent<ControlMenuEnergia> ().ForzarParadaMenuEnergia ();
			// Closing the panel restores timeScale 1 so the wait in ProgramarCargarNivelActual can
			// elapse.
			DesactivarPanelConfig ();
			GestorPartida.nivelSel = num;
			StartCoroutine (ProgramarCargarNivelActual());
		}
    }

	public void ActualizarNombreNivelEscenaUnity(){
		int num = 0;
		// Cleared first, so invalid or out-of-range input leaves the label empty.
		nombreNivelEscenaUnity.text = string.Empty;
		if (int.TryParse(numNivel.text, out num) && num >= 0 && num < GestorPartida.NumNivelesEscenarioSel()) {
			nombreNivelEscenaUnity.text = "\"" + GestorPartida.NombreEscenaEnUnityDel(num,GestorPartida.escenarioSel) + "\"";
		}
	}

	/// <summary>
	/// Steps that would leave the valid range are dropped: with 5 levels and "4" in the field, num
	/// becomes 5 and the field keeps "4". Non-numeric text is left as is.
	/// </summary>
	public void IncrementarNivel(){
		int num = 0;
		if (int.TryParse (numNivel.text, out num)) {
			num++;
			if (num >= 0 && num < GestorPartida.NumNivelesEscenarioSel()) {
				numNivel.text = num.ToString ();
			}
		}
	}

	/// <summary>
	/// Mirrors IncrementarNivel at the lower end: "0" would become -1, so the field keeps "0".
	/// </summary>
	public void DecrementarNivel(){
		int num = 0;
		if (int.TryParse (numNivel.text, out num)) {
			num--;
			if (num >= 0 && num < GestorPartida.NumNivelesEscenarioSel()) {
				numNivel.text = num.ToString ();
			}
		}
	}

	public void BorrarDatosNivelActual(){
		// Same order as IrNivel: stop the energy menu, clear the selected level's data, close the
		// panel to restore time, then reload after the fade.
		GameObject.Find ("/Menu/MenuEnergia").GetComponent<ControlMenuEnergia> ().ForzarParadaMenuEnergia ();
		GameObject.Find ("/GestorPartida").GetComponent<GestorPartida> ().BorrarDatosNivelSel();
		DesactivarPanelConfig ();
		StartCoroutine (ProgramarCargarNivelActual());
    }

    IEnumerator ProgramarCargarNivelActual () {
        float duracionFade = 0.5f;
        controlPanelesUI.FadeInPanelFondo(1f, duracionFade);
        yield return new WaitForSeconds (duracionFade);
		controlCargaNiveles.CargarNivelActual ();
	}


	public void TestAds(){
		NoodleAdHandler.test ();
	}

	public void DesbloquearTodosLosNiveles(){
		GameObject.Find ("/GestorPartida").GetComponent<GestorPartida> ().DesbloquearTodosLosNiveles();
        // Reset for the same reason as in IrHome, before the fade coroutine starts waiting.
        Time.timeScale = 1;
        StartCoroutine(ProgramarIrEscena("3-seleccion escenario"));
    }


    public void ActualizarVolumenMusica (){
		// The slider value is truncated to a whole number before it is saved.
		PlayerPrefs.SetInt("volumenMusica", (int) volumenMusica.value);
		if (controlMusicaGeneral != null) {
			controlMusicaGeneral.ActualizarVolumenSegunPreferenciasUsuario (0);
		}
	}

    public void CambiarVisibilidadBotonHerramientasDesarrollo(){
        Debug.Log("*********************si****************");
        // Flips the button's visibility and makes both canvases follow it.
        botonVerHerramientasDesarrollo.SetActive(!botonVerHerramientasDesarrollo.activeSelf);
        canvasModificarTimeScale.SetActive(botonVerHerramientasDesarrollo.activeSelf);
        canvasModificarDuracionFiltroIn.SetActive(botonVerHerramientasDesarrollo.activeSelf);
    }

}
