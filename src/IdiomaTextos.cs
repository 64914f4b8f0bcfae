/*
 * Holds the game's texts for each language, keyed first by language code and then by text id.
 * InicializarTextosEnElIdiomaSeleccionado picks a code, stores it in idiomaActual and points the
 * static textos at the matching table, which is state shared by the whole Idioma class.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Textos del juego en cada idioma y su carga.
/// </summary>
public partial class Idioma {
    /// <summary>
    /// Both tables use the same keys. The "[NombrePetardo]" marker stays in the strings and is not
    /// replaced here.
    /// </summary>
    private static readonly Dictionary<string, Dictionary<string, string>> textosPorIdioma = new Dictionary<string, Dictionary<string, string>> {
        { "es", new Dictionary<string, string> {
            { "SeleccionEscenario-NombreEscenario-0", "Ciudad" },
            { "SeleccionEscenario-NombreEscenario-1", "Desierto" },
            { "SeleccionEscenario-NombreEscenario-2", "Cueva" },
            { "SeleccionEscenario-NombreEscenario-3", "Nieve" },
            { "SeleccionEscenario-NombreEscenario-4", "Otros" },
            { "review-Title", "¿Te gusta el juego?" },
            { "review-Text", "Danos tu opinión en la tienda." },
            { "Historia-Inicio [masculino]", "[NombrePetardo] es el petardo más valiente de la ciudad." },
            { "Historia-Inicio [femenino]", "[NombrePetardo] es la petarda más valiente de la ciudad." },
        } },
        { "en", new Dictionary<string, string> {
            { "SeleccionEscenario-NombreEscenario-0", "City" },
            { "SeleccionEscenario-NombreEscenario-1", "Desert" },
            { "SeleccionEscenario-NombreEscenario-2", "Cave" },
            { "SeleccionEscenario-NombreEscenario-3", "Snow" },
            { "SeleccionEscenario-NombreEscenario-4", "Others" },
            { "review-Title", "Do you like the game?" },
            { "review-Text", "Tell us what you think in the store." },
            { "Historia-Inicio [masculino]", "[NombrePetardo] is the bravest firecracker in town. He never gives up." },
            { "Historia-Inicio [femenino]", "[NombrePetardo] is the bravest firecracker in town. She never gives up." },
        } },
    };

    /// <summary>
    /// Carga los textos del idioma forzado o, si viene vacío, del idioma del sistema: "es" para
    /// español y "en" para cualquier otro.
    /// </summary>
    public static void InicializarTextosEnElIdiomaSeleccionado (string idiomaForzado) {
        // Only the empty string falls back to the system language. Null is not equal to
        // string.Empty, so a null argument would be taken as the forced code.
        if (idiomaForzado != string.Empty) {
            idiomaActual = idiomaForzado;
        } else if (Application.systemLanguage == SystemLanguage.Spanish) {
            idiomaActual = "es";
        } else {
            idiomaActual = "en";
        }
        // The Dictionary indexer throws KeyNotFoundException for any code other than "es" or "en",
        // and ArgumentNullException for null. Example: an empty argument on a Spanish system gives
        // "es".
        textos = textosPorIdioma[idiomaActual];
    }
}
