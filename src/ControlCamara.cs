using UnityEngine;

/// <summary>
/// Sigue al personaje desde offsetObjetivo mirando a su posición más offsetPosicionTargetRotacion.
/// GirarCamara le pasa offsets nuevos, a los que se acerca suavemente.
/// </summary>
public class ControlCamara : MonoBehaviour {
    public Vector3 offsetPosicionTargetRotacion = new Vector3(0f, -1.0f, 0f);
    public Vector3 offsetObjetivo = new Vector3(-6f, 1f, -8f);
    public Vector3 nuevoOffsetPosicionTargetRotacion;
    public Vector3 nuevoOffsetObjetivo;
    public float suavizadoNuevoOffsetPosicionTargetRotacion;
    public float suavizadoNuevoOffsetOffsetObjetivo;
    public bool aplicarNuevoOffset = false;
    private Transform personaje;

    void Start () {
        personaje = GameObject.Find("/Personaje").transform;
    }

    void LateUpdate () {
        if (aplicarNuevoOffset) {
            offsetPosicionTargetRotacion = Vector3.Lerp(offsetPosicionTargetRotacion, nuevoOffsetPosicionTargetRotacion, suavizadoNuevoOffsetPosicionTargetRotacion * Time.deltaTime);
            offsetObjetivo = Vector3.Lerp(offsetObjetivo, nuevoOffsetObjetivo, suavizadoNuevoOffsetOffsetObjetivo * Time.deltaTime);
        }
        transform.position = personaje.position + offsetObjetivo;
        transform.LookAt(personaje.position + offsetPosicionTargetRotacion);
    }
}
