using UnityEngine;

public class ControlFiltrosColor : MonoBehaviour {
    public GameObject botonFiltroArriba;
    public GameObject botonFiltroAbajo;
    public GameObject botonFiltroDerecha;

    /// <summary>
    /// Muestra los botones de filtro del inventario según las preferencias que guarda el menú de
    /// herramientas de desarrollo; el tipo de juego Pinyata tiene las suyas.
    /// </summary>
    public void ActualizarBotonesInventario () {
        string sufijo = (GestorPartida.tipoJuegoSel == (int)GestorPartida.TipoJuego.Pinyata) ? "PinyataEnInventario" : "EnInventario";
        botonFiltroArriba.SetActive(PlayerPrefs.GetInt("filtroArriba" + sufijo, 0) == 1);
        botonFiltroAbajo.SetActive(PlayerPrefs.GetInt("filtroAbajo" + sufijo, 0) == 1);
        botonFiltroDerecha.SetActive(PlayerPrefs.GetInt("filtroDerecha" + sufijo, 0) == 1);
    }
}
