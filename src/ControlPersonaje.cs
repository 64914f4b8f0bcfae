using UnityEngine;

public class ControlPersonaje : MonoBehaviour {
    public bool permisoMover = true;
    public float avanceX = 1f;
    public float avanceZ = 0f;
    public float velocidad = 6f;
    private Rigidbody rigidbodyPersonaje;

    void Awake () {
        rigidbodyPersonaje = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Mantiene la velocidad en los ejes en los que avanza; los demás ejes no se tocan.
    /// </summary>
    void FixedUpdate () {
        if (permisoMover) {
            Vector3 velocidadActual = rigidbodyPersonaje.velocity;
            if (avanceX != 0) velocidadActual.x = avanceX * velocidad;
            if (avanceZ != 0) velocidadActual.z = avanceZ * velocidad;
            rigidbodyPersonaje.velocity = velocidadActual;
        }
    }
}
