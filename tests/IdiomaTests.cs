/*
 * These tests check text lookup through Idioma. The base constructor clears any forced language,
 * which leaves English as the current one. A text component given a key gets its text after one
 * frame, and forcing a language code changes every later lookup.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Texts in the current language.</summary>
public class IdiomaTests : Prueba {

    [Fact]
    public void ElTextoEsDelIdiomaActualYForzarloLoRecarga () {
        Assert.Equal("en", Idioma.IdiomaActual());
        Text texto = null;
        Host.Build(() => {
            texto = Escenas.Nuevo<Text>("Titulo");
            texto.gameObject.AddComponent<ObtenerUITextSegunIdioma>().keyTextoIdioma = "review-Title";
        });
        Host.Frame(0.125f);
        Assert.Equal("Do you like the game?", texto.text);
        Idioma.ForzarSystemLanguageActual("es");
        Assert.Equal("Cueva", Idioma.Texto("SeleccionEscenario-NombreEscenario-2"));
    }

    [Fact]
    public void ElIdiomaDelSistemaEspanolEsEs () {
        // With an empty forced code the system language is used, and Spanish maps to "es".
        Application.systemLanguage = SystemLanguage.Spanish;
        Idioma.ForzarSystemLanguageActual(string.Empty);
        Assert.Equal("es", Idioma.IdiomaActual());
    }

    [Fact]
    public void UnaClaveQueNoExisteDaVacio () {
        // An unknown key returns an empty string and logs the key and language; passing false as
        // the second argument returns empty without logging.
        Assert.Equal(string.Empty, Idioma.Texto("no-existe"));
        Assert.Contains("No existe key='no-existe' en el idioma='en'", log.ToString());
        Assert.Equal(string.Empty, Idioma.Texto("tampoco", false));
        Assert.DoesNotContain("tampoco", log.ToString());
    }

    [Fact]
    public void LosTextosDeHistoriaTomanElGeneroYElNombre () {
        // The same story key gives the text of the current language with the given name put into
        // it.
        Assert.Equal("Mecha is the bravest firecracker in town. She never gives up.", Idioma.TextoHistoria("Historia-Inicio", "Mecha", false));
        Idioma.ForzarSystemLanguageActual("es");
        Assert.Equal("Traca es el petardo más valiente de la ciudad.", Idioma.TextoHistoria("Historia-Inicio", "Traca", true));
    }
}
