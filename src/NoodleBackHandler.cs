using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pila de acciones para la tecla atrás (Escape): la última que se apiló es la que se ejecuta.
/// </summary>
public class NoodleBackHandler : MonoBehaviour {
    public static NoodleBackHandler backHandlerInstance;
    public bool backEnabled = true;
    private Stack<System.Action> pila = new Stack<System.Action>();

    void Awake () {
        backHandlerInstance = this;
    }

    void Update () {
        if (backEnabled && Input.GetKeyDown(KeyCode.Escape) && pila.Count > 0) {
            pila.Peek()();
        }
    }

    public void PushToBackStack (System.Action accion) {
        pila.Push(accion);
    }

    public void PopStack () {
        if (pila.Count > 0) {
            pila.Pop();
        }
    }
}
