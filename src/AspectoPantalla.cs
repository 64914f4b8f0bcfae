using UnityEngine;

public static class AspectoPantalla {
    public enum TipoDispositivo { Normal, Grande, Grande4_3 }

    /// <summary>
    /// Grande a partir de 6 pulgadas de diagonal, donde empiezan las correcciones; Grande4_3 si
    /// además la pantalla es 4:3.
    /// </summary>
    public static TipoDispositivo ObtenerTipoDispositivo () {
        float pulgadas = Mathf.Sqrt(Mathf.Pow(Screen.width / Screen.dpi, 2) + Mathf.Pow(Screen.height / Screen.dpi, 2));
        if (pulgadas <= 6f) {
            return TipoDispositivo.Normal;
        }
        float aspecto = Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
        return (Mathf.Abs(aspecto - 4f / 3f) < 0.01f) ? TipoDispositivo.Grande4_3 : TipoDispositivo.Grande;
    }

    /// <summary>
    /// Relación entre el aspecto de la pantalla y el del editor (1024x768).
    /// </summary>
    public static float FactorConversionEscala () {
        return (float)Screen.width * 768 / 1024 / Screen.height;
    }
}
