/*
 * Once IniciarCuentaAtras starts the coroutine, it waits the given seconds and then deactivates
 * and destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProgramarAutodestruccion : MonoBehaviour
{
    // Use this for initialization
    void Start () {		
	}
	
	// Update is called once per frame
	void Update () {		
	}

    public void IniciarCuentaAtras(float tiempoRestante)
    {
        StartCoroutine(ProgramarDestruir(tiempoRestante));
    }

    private IEnumerator ProgramarDestruir(float tiempoRestante)
    {
        yield return new WaitForSeconds(tiempoRestante);
        // Deactivating first hides the object at once, because Destroy takes effect only at the
        // end of the frame.
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
