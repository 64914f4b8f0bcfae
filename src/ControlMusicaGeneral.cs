using UnityEngine;
using DG.Tweening;

public class ControlMusicaGeneral : MonoBehaviour {
    private AudioSource musica;
    private Tween tweenVolumen;

    void Awake () {
        musica = GetComponent<AudioSource>();
    }

    public void FadeOut (float duracion) {
        CambiarVolumen(0, duracion).OnComplete(() => {
            musica.Stop();
        });
    }

    public void PlayMusicaJuego () {
        musica.Play();
        ActualizarVolumenSegunPreferenciasUsuario(0);
    }

    /// <summary>
    /// El volumen de la preferencia "volumenMusica" va de 0 a 100.
    /// </summary>
    public void ActualizarVolumenSegunPreferenciasUsuario (float duracion) {
        CambiarVolumen(PlayerPrefs.GetInt("volumenMusica", 100) / 100f, duracion);
    }

    // Un fade nuevo sustituye al anterior, para que un FadeOut en curso no pare la música de nuevo.
    private Tween CambiarVolumen (float volumen, float duracion) {
        if (tweenVolumen != null) {
            tweenVolumen.Kill();
        }
        tweenVolumen = musica.DOFade(volumen, duracion);
        return tweenVolumen;
    }
}
