/*
 * Gives this object the current EventSystem's selection, and checks whether it still has that
 * selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ControlFocoBoton : MonoBehaviour {

    public void DarElFoco () {
        EventSystem.current.SetSelectedGameObject(gameObject);
    }

    public bool TieneElFoco () {
        return EventSystem.current.currentSelectedGameObject == gameObject;
    }
}
