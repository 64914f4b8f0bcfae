/*
 * Trigger zone that, when the object named "Personaje" enters it, passes new camera offsets and
 * smoothing values to ControlCamara and new advance directions to ControlPersonaje. In Awake it
 * can add per-level offset corrections from the "/Nivel" object, scaled by a factor derived from
 * the device's physical screen diagonal. Start then looks up the camera and character components,
 * which OnTriggerEnter uses. When an advance axis is zero, the character's velocity on that axis
 * is divided by three.
 */
using UnityEngine;

public class GirarCamara : MonoBehaviour
{
    #region propiedades privadas
    private ControlCamara controlCamara;
    private ControlPersonaje controlPersonaje;
    private DatosNivel datosNivel;
    /// <summary>
    /// Set only in Awake, and only for the two large device types. It stays at 0 otherwise.
    /// </summary>
    private float factorCorreccion;
    #endregion

    #region parametros
    public Vector3 offsetPosicionTargetRotacion = new Vector3(0f, -1.0f, 0f);
    public Vector3 offsetObjetivo = new Vector3(-6f, 1f, -8f);
    public bool aplicarCorrecionesOffsetDeDatosNivel = true;
    public float suavizadoNuevoOffsetPosicionTargetRotacion = 4f;
    public float suavizadoNuevoOffsetOffsetObjetivo = 2f;
    public float avanceX = 1f;
    public float avanceZ = 0f;
    #endregion


    #region eventos
    private void Awake()
    {
        if (aplicarCorrecionesOffsetDeDatosNivel)
        {
            datosNivel = GameObject.Find("/Nivel").GetComponent<DatosNivel>();
            Debug.Log("*********  Awake() de GirarCamara.cs  *******");
            AspectoPantalla.TipoDispositivo tipoDispositivo = AspectoPantalla.ObtenerTipoDispositivo();
            Debug.Log("tipoDispositivo=" + tipoDispositivo.ToString());
            // Any other device type leaves both offsets at their inspector values.
            switch (tipoDispositivo)
            {
                case AspectoPantalla.TipoDispositivo.Grande4_3:
                    factorCorreccion = CalcularFactorCorreccionSegunPulgadasDispositivo();

                    offsetPosicionTargetRotacion += datosNivel.correccionOffsetPosicionTargetRotacion_Grande4_3 * factorCorreccion;
                    offsetObjetivo += datosNivel.correccionOffsetObjetivo_Grande4_3 * factorCorreccion;
                    break;
                case AspectoPantalla.TipoDispositivo.Grande:
                    // Same factor as the 4:3 case, divided by the cube of the scale conversion
                    // factor.
                    factorCorreccion = CalcularFactorCorreccionSegunPulgadasDispositivo() /
                                       Mathf.Pow(AspectoPantalla.FactorConversionEscala(), 3);

                    offsetPosicionTargetRotacion += datosNivel.correccionOffsetPosicionTargetRotacion_Grande4_3 * factorCorreccion;
                    offsetObjetivo += datosNivel.correccionOffsetObjetivo_Grande4_3 * factorCorreccion;
                    break;
            }
        }
    }

    private void Start()
    {
        controlCamara = GameObject.Find("/PackCamara").GetComponent<ControlCamara>();
        if (controlCamara == null) { Debug.LogError("*** error *** No se encuentra el componente 'ControlCamara'"); }
        controlPersonaje = GameObject.Find("/Personaje").GetComponent<ControlPersonaje>();
        if (controlPersonaje == null) { Debug.LogError("*** error *** No se encuentra el componente 'ControlPersonaje'"); }
    }

    private void OnTriggerEnter(Collider col)
    {
        // The character is matched by GameObject name, not by tag or component.
        if (col.name == "Personaje")
        {
            controlCamara.nuevoOffsetPosicionTargetRotacion = offsetPosicionTargetRotacion;
            controlCamara.nuevoOffsetObjetivo = offsetObjetivo;
            controlCamara.suavizadoNuevoOffsetPosicionTargetRotacion = suavizadoNuevoOffsetPosicionTargetRotacion;
            controlCamara.suavizadoNuevoOffsetOffsetObjetivo = suavizadoNuevoOffsetOffsetObjetivo;
            // Raised after all four values are written, so the camera reads a complete set.
            controlCamara.aplicarNuevoOffset = true;
            controlPersonaje.avanceX = avanceX;
            controlPersonaje.avanceZ = avanceZ;
            // Example: an entering X velocity of 6 becomes 2, which damps motion on the axis being
            // disabled.
            if (avanceX == 0)
            {
                col.GetComponent<Rigidbody>().velocity = new Vector3(col.GetComponent<Rigidbody>().velocity.x / 3,
                    col.GetComponent<Rigidbody>().velocity.y, col.GetComponent<Rigidbody>().velocity.z);
            }
            if (avanceZ == 0)
            {
                col.GetComponent<Rigidbody>().velocity = new Vector3(col.GetComponent<Rigidbody>().velocity.x,
                    col.GetComponent<Rigidbody>().velocity.y, col.GetComponent<Rigidbody>().velocity.z / 3);
            }
        }
    }
    #endregion


    #region metodos privados
    private float CalcularFactorCorreccionSegunPulgadasDispositivo()
    {
        // Physical diagonal in inches, computed from the pixel size and Screen.dpi.
        float pulgadasDispositivo = Mathf.Sqrt(Mathf.Pow(Screen.width / Screen.dpi, 2) + Mathf.Pow(Screen.height / Screen.dpi, 2));
        // Maps 6 to 9.5 inches onto 0 to 1. A 7.75-inch screen gives 0.5, and anything at or below
        // 6 inches gives 0.
        return Mathf.Max(Mathf.Min((pulgadasDispositivo - 6f) / 3.5f, 1f), 0f);
    }
    #endregion

}
