using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NivelxMoverFlechaInstruccionesFiltro : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // SetUpdate(true) runs the tween on unscaled time, so the arrow keeps bobbing while
        // timeScale is zero; relative -20 then Yoyo swings between start and 20 units left.
        transform.DOLocalMoveX(-20f, 0.35f).SetEase(Ease.OutQuad).SetRelative(true).SetUpdate(true).SetLoops(-1, LoopType.Yoyo);
    }
}
