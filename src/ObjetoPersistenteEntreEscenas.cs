using UnityEngine;
using UnityEngine.SceneManagement;

/*
 * Clase para gestionar los objetos persistentes entre escenas
 */
public class ObjetoPersistenteEntreEscenas : MonoBehaviour {
	
	
	
	/// <summary>
	/// Uso este metodo en lugar de start porque quiero que se ejecute el primero.
	/// </summary>
	void Awake () {

		// Runs in Awake so the object is marked persistent before any Start runs.
		// DontDestroyOnLoad only keeps root objects, so a parent is logged as an error.
		DontDestroyOnLoad( transform.gameObject );
		if (transform.parent != null)
			Debug.LogError ("*** Error: ObjetoPersistenteEntreEscenas no esta en la raiz de la jerarquia *** => SceneManager.GetActiveScene().name=" + SceneManager.GetActiveScene().name + " => transform.name="+transform.name+" => transform.parent.name="+transform.parent.name);

	}
	
}
