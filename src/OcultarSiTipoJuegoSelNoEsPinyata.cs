using DG.Tweening;
using UnityEngine;

public class OcultarSiTipoJuegoSelNoEsPinyata : MonoBehaviour {
    private void Awake() {
        // Only the piñata mode, tipoJuegoSel 1, keeps this object active.
        if (GestorPartida.tipoJuegoSel != 1) {
            gameObject.SetActive(false);
        }
    }   
}
