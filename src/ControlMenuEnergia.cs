using UnityEngine;

public class ControlMenuEnergia : MonoBehaviour {
    public GameObject controladorArrastrar;

    /// <summary>
    /// Al llegar al final del nivel ya no se puede arrastrar.
    /// </summary>
    public void ActivarEstadoNivelFinal () {
        controladorArrastrar.SetActive(false);
    }

    public void ForzarParadaMenuEnergia () {
        StopAllCoroutines();
        ActivarEstadoNivelFinal();
    }
}
