using UnityEngine;

/// <summary>
/// Anuncios. Esta build no tiene servicio de anuncios: la prueba solo se registra.
/// </summary>
public static class NoodleAdHandler {

    public static void test () {
        Debug.Log("NoodleAdHandler => anuncio de prueba");
        NoodleFlurryHandler.AdShown("test");
    }
}
