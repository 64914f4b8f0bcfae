/*
 * Disables this object's Renderer during Awake, before any frame draws, when ocultar is set.
 */
using UnityEngine;

public class OcultarRenderEnAwake : MonoBehaviour {

	public bool ocultar = true;

	void Awake () {

		if( ocultar )
			GetComponent<Renderer>().enabled = false;

	}
}
