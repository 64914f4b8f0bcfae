using UnityEngine;

/// <summary>
/// Datos de cada nivel: correcciones de los offsets de cámara para pantallas grandes 4:3.
/// </summary>
public class DatosNivel : MonoBehaviour {
    public Vector3 correccionOffsetPosicionTargetRotacion_Grande4_3;
    public Vector3 correccionOffsetObjetivo_Grande4_3;
}
