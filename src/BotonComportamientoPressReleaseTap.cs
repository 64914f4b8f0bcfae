/*
 * Saves the object's local scale in Awake so that RestaurarEstadoInicial can put it back later.
 */
using UnityEngine;

public class BotonComportamientoPressReleaseTap : MonoBehaviour {
    private Vector3 escalaInicial;

    void Awake () {
        escalaInicial = transform.localScale;
    }

    public void RestaurarEstadoInicial () {
        transform.localScale = escalaInicial;
    }
}
