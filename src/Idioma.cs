/*
 * Returns localized strings by key from a static dictionary shared by every caller. Text and
 * language queries call InicializarTextosEnElIdiomaSeleccionado with an empty string while textos
 * is still null. ForzarSystemLanguageActual passes a chosen language instead. TextoHistoria builds
 * on Texto to choose gendered variants.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Idioma : MonoBehaviour
{
    private static string idiomaActual;

    private static Dictionary<string, string> textos;

    /// <summary>
    /// A missing key yields string.Empty, logged as an error unless debugErrorSiNoExiste is false;
    /// callers such as TextoHistoria treat empty as not found.
    /// </summary>
    public static string Texto(string key, bool debugErrorSiNoExiste = true)
    {
        string result = string.Empty;
        if (textos == null)
        {
            InicializarTextosEnElIdiomaSeleccionado(string.Empty);
        }
        if(textos.ContainsKey (key))
        {
            result = textos[key];
        }
        else
        {
            // error
            if(debugErrorSiNoExiste)
            {
                Debug.LogError("*** Idioma *** No existe key='" + key + "' en el idioma='" + idiomaActual + "'");
            }
        }
        return result;
    }

    /// <summary>
    /// For key "Intro" and a masculine name, tries "Intro" then "Intro [masculino]" with logging
    /// off, then replaces each "[NombrePetardo]" with the name.
    /// </summary>
    public static string TextoHistoria(string key, string nombrePetardo, bool generoNombreEsMasculino)
    {
        string textoConGenero = Idioma.Texto(key, false);
        if(textoConGenero == string.Empty)
        {
            // no existe texto sin genero: se busca la variante masculina o femenina
            if(generoNombreEsMasculino == true)
            {
                textoConGenero = Idioma.Texto(key + " [masculino]", false);
            }
            else
            {
                textoConGenero = Idioma.Texto(key + " [femenino]", false);
            }
        }
        // If neither lookup exists, the result stays empty.
        textoConGenero = textoConGenero.Replace("[NombrePetardo]", nombrePetardo);
        return textoConGenero;
    }

    public static string IdiomaActual()
    {
        if (textos == null)
        {
            InicializarTextosEnElIdiomaSeleccionado(string.Empty);
        }

        return idiomaActual;
    }

    /// <summary>
    /// Unlike the lazy calls, this passes a language instead of the empty string.
    /// </summary>
    public static void ForzarSystemLanguageActual(string idiomaForzado)
    {
        InicializarTextosEnElIdiomaSeleccionado(idiomaForzado);
    }
}
