/*
 * Runs a horizontally scrolling map for choosing a scenario, moving a camera transform along x
 * between the centered positions in posXCamaraEscenariosCentrados, one per scenario object. Awake
 * corrects the camera for large 4:3 devices and labels each scenario; Start unlocks scenarios from
 * GestorPartida, centers the camera on GestorPartida.escenarioSel and subscribes to the scroll
 * panel's press, drag and flick gestures and to each scenario's tap. Drags move the camera
 * directly with resistance past the ends, while releases and flicks tween it through IrPosXCamara,
 * and Update steps the selection from joystick or keyboard axes. Choosing a scenario or going home
 * fades to black and loads another scene through ProgramarIrEscena.
 */
using UnityEngine;
using System.Collections;
using TouchScript.Gestures;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControlMenuMapa : MonoBehaviour {
    public Button botonPauseEnMenuMapa;
    public ControlFocoBoton botonAuxFocoMapa;
    public GameObject[] escenarios;
    /// <summary>
    /// Index 0 holds the largest x and the last entry the smallest; every bounds check in this
    /// class assumes that order.
    /// </summary>
    public float[] posXCamaraEscenariosCentrados;
    public GameObject panelScroll;
    public Transform transformCamaraDesplazar;
    private GestorPartida gestorPartida;
    private float movimientoHorizontalTouch;
    private Vector3 nuevaPosicionCamara;
    private float velocidadFlick;
    private int numEscenarioDestino;
    /// <summary>
    /// The one camera tween that can be live at a time; IrPosXCamara replaces it and onPress stops
    /// it.
    /// </summary>
    private Sequence sequenceIrEscenarioDestino;
    private float factorConversionEscala;
    /// <summary>
    /// Auto-repeat state for axis input: the time of the last step, whether the next step may be
    /// taken, and the current repeat delay.
    /// </summary>
    private float ultimaSeleccionInputAxis = 0;
    private bool contabilizarSeleccionInputAxis = true;
    private float esperaVolverContabilizarSeleccionInputAxis = 0.5f;  // en segundos
    /// <summary>
    /// Highest scenario index found unlocked in Start; right-axis steps stop there. Stays 0 when
    /// only the first scenario is open.
    /// </summary>
    private int ultimoEscenarioDesbloqueado;
    /// <summary>
    /// Together with altoPantallaEditor these give the reference aspect ratio used for
    /// factorConversionEscala.
    /// </summary>
    private static int anchoPantallaEditor = 1024;  // es el valor por default asignado en el editor de Unity
    private static int altoPantallaEditor = 768;  // es el valor por default asignado en el editor de Unity


    void Awake () {
		switch(AspectoPantalla.ObtenerTipoDispositivo()){
            case AspectoPantalla.TipoDispositivo.Grande4_3:
            // Scales the shift by screen size: a screen of 6 inches or less gets factor 0 and no
            // change, while one of 9.5 inches or more gets the full (0, 6, 10.7) offset and +3 on
            // every centered x.
            transformCamaraDesplazar.localPosition = transformCamaraDesplazar.localPosition + new Vector3 (0, 6, 10.7f) * CalcularFactorCorreccionSegunPulgadasDispositivo();
            for (int i = 0; i < posXCamaraEscenariosCentrados.Length; i++) {
                    posXCamaraEscenariosCentrados [i] +=  3f * CalcularFactorCorreccionSegunPulgadasDispositivo();
                }
                break;
            case AspectoPantalla.TipoDispositivo.Grande:
                break;
        }
        gestorPartida = GameObject.Find("/GestorPartida").GetComponent<GestorPartida>();
        botonAuxFocoMapa.DarElFoco ();
		Transform localizadorNombreEscenario;
		for (int i = 0; i < escenarios.Length; i++) {
			localizadorNombreEscenario = escenarios [i].transform.Find ("nombreEscenario");
			if (localizadorNombreEscenario != null) {
				// Text keys are "SeleccionEscenario-NombreEscenario-" plus the scenario index, so
				// the array order must match the localized names.
				localizadorNombreEscenario.GetComponent<TextMesh>().text = "   " + Idioma.Texto("SeleccionEscenario-NombreEscenario-" + i.ToString(), true) + "   ";
				localizadorNombreEscenario.gameObject.AddComponent<BoxCollider> ();
			} else {
				Debug.LogError ("*** ERROR *** No se encuentra 'nombreEscenario' en el escenario " + i);
			}
		}
	}

    float CalcularFactorCorreccionSegunPulgadasDispositivo () {
        // Screen diagonal in inches from pixel size and dpi. If Screen.dpi is 0 the float
        // divisions give infinity and the clamp below returns 1.
        float sizePantallaEnPulgadas = Mathf.Sqrt(Mathf.Pow(Screen.width / Screen.dpi, 2) + Mathf.Pow(Screen.height / Screen.dpi, 2));
        // Maps 6 to 9.5 inches onto 0 to 1 and clamps; a 7.75-inch screen gives (7.75 - 6) / 3.5 =
        // 0.5.
        return Mathf.Max(Mathf.Min((sizePantallaEnPulgadas-6) / 3.5f , 1), 0);
    }

    // Use this for initialization
    void Start () {
        // Registers IrHome as the back action; IrHome and IrEscenarioSel pop it before leaving.
        NoodleBackHandler.backHandlerInstance.PushToBackStack(IrHome); 
        Transform localizadorCandado;
		for (int i = 0; i < escenarios.Length; i++) {
            // Scenario 0 is never checked: its tap always stays enabled and its lock object is
            // left as it is.
            if (i != 0) {
                if (gestorPartida.EscenarioBloqueado(i)) {
                    escenarios[i].GetComponent<TapGesture>().enabled = false;
                } else {
                    localizadorCandado = escenarios[i].transform.Find("candado");
                    if (localizadorCandado != null) {
                        localizadorCandado.gameObject.SetActive(false);
                        // Set only when the lock object is found, so a scenario missing its
                        // "candado" does not raise the right-step limit.
                        ultimoEscenarioDesbloqueado = i;
                    } else {
                        Debug.LogError("*** ERROR *** No se encuentra 'candado' en el escenario " + i);
                    }
                }
            }
		}
		// An out-of-range selection parks the camera on the last position and logs an error,
		// unless it names an existing scenario whose first level scene is "the-end".
		if (GestorPartida.escenarioSel < posXCamaraEscenariosCentrados.Length) {
			IrPosXCamara (posXCamaraEscenariosCentrados [GestorPartida.escenarioSel], 0);
		} else {
			IrPosXCamara (posXCamaraEscenariosCentrados [posXCamaraEscenariosCentrados.Length - 1], 0);
			Debug.Log ("GestorPartida.escenarioSel=" + GestorPartida.escenarioSel);
			if (GestorPartida.escenarioSel >= GestorPartida.NumEscenarios()) {
				Debug.LogError ("*** ERROR *** Se intenta acceder a un escenario inexistente GestorPartida.escenarioSel=" + GestorPartida.escenarioSel);
			} else if (GestorPartida.NombreEscenaEnUnityDel(0, GestorPartida.escenarioSel) != "the-end") {
				Debug.LogError ("*** ERROR *** El menu actual, para la seleccion de escenarios, no permite acceder a GestorPartida.escenarioSel=" + GestorPartida.escenarioSel);
			}
		}
        panelScroll.GetComponent<PressGesture>().StateChanged += onPress;
        panelScroll.GetComponent<TransformGesture>().Transformed += panelScrollHandleTransformed;
		panelScroll.GetComponent<TransformGesture>().TransformCompleted += panelScrollHandleTransformCompleted;
		panelScroll.GetComponent<FlickGesture>().StateChanged += FlickHandler;
        foreach (GameObject unEscenario in escenarios) {
            unEscenario.GetComponent<TapGesture>().Tapped += TappedHandler;
        }
		// Se ajusta un factorConversionEscala debido a la diferencia de resolución de la pantalla respecto a la del editor
		factorConversionEscala = (float)Screen.width * altoPantallaEditor/anchoPantallaEditor / Screen.height;
    }

    // Update is called once per frame
    void Update() {
        // All keyboard and joystick input is ignored unless the auxiliary map button holds focus.
        if (botonAuxFocoMapa.TieneElFoco()) {
            if (Input.GetButtonDown("Submit")) {
                IrEscenarioSel();
            }

            if (Input.GetButtonDown("Pause") && botonPauseEnMenuMapa != null) {
                botonPauseEnMenuMapa.onClick.Invoke();
            }


            if (Input.GetAxisRaw("Vertical") <= 0.3f) { // Ignora movimientos en direccion "Vertical" donde el joystick, o el "PS Dual Shock" apunta mas hacia abajo
                if (Input.GetAxisRaw("Horizontal") == 0) {
                    // Reinicia variables de control...
                    contabilizarSeleccionInputAxis = true;
                    esperaVolverContabilizarSeleccionInputAxis = 0.5f;
                } else {
                    // Controla esperaVolverContabilizarSeleccionInputAxis
                    if (Time.time > ultimaSeleccionInputAxis + esperaVolverContabilizarSeleccionInputAxis) {
                        contabilizarSeleccionInputAxis = true;
                        if (esperaVolverContabilizarSeleccionInputAxis > 0.2f) {
                            esperaVolverContabilizarSeleccionInputAxis = esperaVolverContabilizarSeleccionInputAxis - 0.075f;
                        }
                    }


                    // 0.05 acts as a dead zone around the stick's center.
                    if (contabilizarSeleccionInputAxis && Mathf.Abs(Input.GetAxisRaw("Horizontal")) > 0.05f) {
                        if (Input.GetAxisRaw("Horizontal") < 0) {
                            // Left steps stop at scenario 0 and right steps at
                            // ultimoEscenarioDesbloqueado, so locked scenarios cannot be reached
                            // this way.
                            if (GestorPartida.escenarioSel > 0) {
                                GestorPartida.escenarioSel -= 1;
                                IrPosXCamara(posXCamaraEscenariosCentrados[GestorPartida.escenarioSel]);
                            }
                        } else {
                            // Controla "ultimoEscenarioDesbloqueado"
                            if (GestorPartida.escenarioSel < ultimoEscenarioDesbloqueado) {
                                GestorPartida.escenarioSel += 1;
                                IrPosXCamara(posXCamaraEscenariosCentrados[GestorPartida.escenarioSel]);
                            }
                        }
                        // Actualiza variables de control...
                        ultimaSeleccionInputAxis = Time.time;
                        contabilizarSeleccionInputAxis = false;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Kill(false) stops the previous tween without jumping it to its end, so the new move starts
    /// from where the camera is. Start passes 0 to place the camera at once.
    /// </summary>
    public void IrPosXCamara (float xDestinoCamara, float duracionTween = 0.5f) {
        if (sequenceIrEscenarioDestino!=null) {
            sequenceIrEscenarioDestino.Kill(false);
        }
		sequenceIrEscenarioDestino = DOTween.Sequence().SetLoops(1);
		sequenceIrEscenarioDestino.Append(transformCamaraDesplazar.DOLocalMoveX(xDestinoCamara, duracionTween, false).SetEase(Ease.OutQuad));
        sequenceIrEscenarioDestino.Play();
    }

	/// <summary>
	/// Only snaps back when the camera lies beyond either end; positions in between are left alone.
	/// </summary>
	public void RevisarLimitesEscenario(){
		if (transformCamaraDesplazar != null) {
			if (transformCamaraDesplazar.localPosition.x > posXCamaraEscenariosCentrados [0]) {
				IrPosXCamara (posXCamaraEscenariosCentrados [0]);
			} else if (transformCamaraDesplazar.localPosition.x < posXCamaraEscenariosCentrados [posXCamaraEscenariosCentrados.Length - 1]) {
				IrPosXCamara (posXCamaraEscenariosCentrados [posXCamaraEscenariosCentrados.Length - 1]);
			}
		}
	}

    private void onPress(object sender, GestureStateChangeEventArgs gestureStateChangeEventArgs){
        // Stops a running camera tween and leaves the camera where it stands.
        if (gestureStateChangeEventArgs.State == Gesture.GestureState.Ended){
            if (sequenceIrEscenarioDestino != null) {
                sequenceIrEscenarioDestino.Kill(false);
            }
        }
    }
    
    private void panelScrollHandleTransformed(object sender, System.EventArgs e){
        TransformGesture tg = (TransformGesture)sender;
        // The change in normalized x since the previous gesture update becomes a camera
        // displacement, scaled by the screen's aspect factor.
        movimientoHorizontalTouch = (tg.NormalizedScreenPosition.x - tg.PreviousNormalizedScreenPosition.x) * 37 * factorConversionEscala;
        nuevaPosicionCamara = transformCamaraDesplazar.localPosition + new Vector3(movimientoHorizontalTouch, 0, 0);
        // Past the first end the step is damped: with an overshoot of 6 units it is divided by
        // 1.01 * max(1, 6 / 2) = 3.03. The next check does the same past the last end.
        if (nuevaPosicionCamara.x > posXCamaraEscenariosCentrados[0] && movimientoHorizontalTouch>0) {
            nuevaPosicionCamara = transformCamaraDesplazar.localPosition + new Vector3(movimientoHorizontalTouch / (1.01f*Mathf.Max(1, (nuevaPosicionCamara.x - posXCamaraEscenariosCentrados[0])/2)), 0, 0);
        }
        if (nuevaPosicionCamara.x < posXCamaraEscenariosCentrados[posXCamaraEscenariosCentrados.Length-1] && movimientoHorizontalTouch<0) {
            nuevaPosicionCamara = transformCamaraDesplazar.localPosition + new Vector3(movimientoHorizontalTouch / (1.01f*Mathf.Max(1, (posXCamaraEscenariosCentrados[posXCamaraEscenariosCentrados.Length - 1]-nuevaPosicionCamara.x) / 2)), 0, 0);
        }
		// After damping, a hard limit keeps the camera within 20 units beyond either end.
		nuevaPosicionCamara.x = PosicionXCamaraValidada (nuevaPosicionCamara.x);
		transformCamaraDesplazar.localPosition = nuevaPosicionCamara;
    }

	private void panelScrollHandleTransformCompleted(object sender, System.EventArgs e){
		RevisarLimitesEscenario ();
	}

	/// <summary>
	/// The default margin of 20 is the drag allowance; FlickHandler passes 0 so a flick never
	/// targets a point beyond the ends.
	/// </summary>
	private float PosicionXCamaraValidada(float posicionX, float margenDesplazamiento = 20){
		if (posicionX > posXCamaraEscenariosCentrados [0] + margenDesplazamiento) {
			posicionX = posXCamaraEscenariosCentrados [0] + margenDesplazamiento;
		}
		if (posicionX < posXCamaraEscenariosCentrados [posXCamaraEscenariosCentrados.Length - 1] - margenDesplazamiento) {
			posicionX = posXCamaraEscenariosCentrados [posXCamaraEscenariosCentrados.Length - 1] - margenDesplazamiento;
		}
		return posicionX;
	}

	private void FlickHandler(object sender, GestureStateChangeEventArgs e){
		if (e.State == Gesture.GestureState.Ended) {
			FlickGesture flickGestureOriginal = (FlickGesture)sender;
			// Horizontal flick distance divided by flick time gives a speed in screen units per
			// second, scaled by the aspect factor.
			velocidadFlick = flickGestureOriginal.ScreenFlickVector.x / flickGestureOriginal.ScreenFlickTime * factorConversionEscala;
			// The target lies speed / 100 units away and the tween time is 1700 / |speed| clamped
			// to 0.4..1.2 s; a speed of 2000 gives 0.85 s, and a speed of 0 gives infinity,
			// clamped to 1.2 s.
			IrPosXCamara (PosicionXCamaraValidada(transformCamaraDesplazar.localPosition.x + velocidadFlick/100, 0) , Mathf.Min(1.2f, Mathf.Max(0.4f, 1700 / Mathf.Abs(velocidadFlick))) );
		}
	}

	private void TappedHandler(object sender, System.EventArgs e){
		TapGesture tapGestureOriginal = (TapGesture)sender;
		// Taps on locked scenarios never arrive here because Start disabled their TapGesture.
		for (int i = 0; i < escenarios.Length; i++) {
			if (tapGestureOriginal.gameObject == escenarios [i]) {
				GestorPartida.escenarioSel = i;
                IrEscenarioSel();
			}
		}
	}

    void IrEscenarioSel() {
        // Removes the back handler pushed in Start. Back stays disabled during the fade and is
        // re-enabled in ProgramarIrEscena just before loading; until then a new selection is ignored.
        if (!NoodleBackHandler.backHandlerInstance.backEnabled) return;
        NoodleBackHandler.backHandlerInstance.PopStack();
        NoodleBackHandler.backHandlerInstance.backEnabled = false;
		GameObject localizadorSonido = GameObject.Find ("/Sonidos/GUI_In");
		if (localizadorSonido != null) {
			localizadorSonido.GetComponent<AudioSource> ().Play ();
		}
		// Level selection is reset to -1 before the level-selection scene opens.
		GestorPartida.nivelSel = -1;
		StartCoroutine (ProgramarIrEscena("4-seleccion niveles"));
	}

	private void RestaurarEstadoInicialDeLosBotonesDeLasPaginas(){
		// GetComponentsInChildren without arguments returns only active components, so inactive
		// buttons keep their state.
		BotonComportamientoPressReleaseTap[] botonesComportamientoPressReleaseTap = panelScroll.transform.GetComponentsInChildren<BotonComportamientoPressReleaseTap> ();
		for (int i = 0; i < botonesComportamientoPressReleaseTap.Length; i++) {
			botonesComportamientoPressReleaseTap [i].RestaurarEstadoInicial ();
		}
	}



	public void IrHome () {
        // Same guard as IrEscenarioSel: while a transition is fading, backEnabled is false and
        // further back presses are ignored.
        if (!NoodleBackHandler.backHandlerInstance.backEnabled) return;
        NoodleBackHandler.backHandlerInstance.PopStack();
        NoodleBackHandler.backHandlerInstance.backEnabled = false;
        GameObject localizadorSonido = GameObject.Find ("/Sonidos/GUI_Out");
		if (localizadorSonido != null) {
			localizadorSonido.GetComponent<AudioSource> ().Play ();
		}
        StartCoroutine(ProgramarIrEscena("2-home"));
    }


   
    IEnumerator ProgramarIrEscena(string nombreEscena) {
		float duracionFade = 0.5f;
		// transform.Find also finds an inactive child, which is why the fade panel can be switched
		// on here.
		GameObject panelFadeOut = GameObject.Find("/Menu/Canvas").transform.Find("PanelFadeInOut").gameObject;
		panelFadeOut.SetActive (true);
		panelFadeOut.GetComponent<CanvasGroup> ().DOFade (1f, duracionFade).SetEase(Ease.OutQuad);
		// Music fades out with the screen only on the way home.
		if (nombreEscena == "2-home") {
			GameObject localizadorControlMusicaGeneral = null;
			localizadorControlMusicaGeneral = GameObject.Find ("/Sonidos/MusicaGeneral");
			if (localizadorControlMusicaGeneral != null) {
				localizadorControlMusicaGeneral.GetComponent<ControlMusicaGeneral> ().FadeOut (duracionFade);
			}
		}
		yield return new WaitForSeconds (duracionFade);
        NoodleBackHandler.backHandlerInstance.backEnabled = true;
        SceneManager.LoadScene(nombreEscena);
	}
}
