/*
 * On Awake, rotates the object 360° about local Y each second and loops forever as a yoyo.
 */
using DG.Tweening;
using UnityEngine;

public class PruRotarCuboDOTween : MonoBehaviour {

    private void Awake()
    {
        Debug.Log("PruRotarCuboDOTween");
        transform.DORotate(new Vector3(0f, 360f, 0f), 1f, RotateMode.LocalAxisAdd)
            .SetLoops(-1, LoopType.Yoyo);
    }
}
