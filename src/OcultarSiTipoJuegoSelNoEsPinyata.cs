using DG.Tweening;
using UnityEngine;

public class OcultarSiTipoJuegoSelNoEsPinyata : MonoBehaviour {
    private void Awake() {
        // Only the piñata mode keeps this object active.
        if (GestorPartida.tipoJuegoSel != (int)GestorPartida.TipoJuego.Pinyata) {
            gameObject.SetActive(false);
        }
    }   
}
