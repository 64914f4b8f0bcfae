/*
 * Gives the object named "Personaje" an upward acceleration on its Rigidbody once each time it
 * enters this trigger.
 */
using UnityEngine;
using DG.Tweening;

public class ImpulsoVerticalSalirPolea : MonoBehaviour
{
    public float impulsoVertical = 500f;

    private void OnTriggerEnter(Collider col)
    {
        if (col.name == "Personaje")
        {
            Debug.Log("[ForzarCaidaPersonaje] OnTriggerEnter: " + col.name);
            AplicarImpulsoVerticalSalirPolea(col.GetComponent<Rigidbody>());
        }
    }

    private void AplicarImpulsoVerticalSalirPolea(Rigidbody rigidbodyPersonaje)
    {
        Debug.LogWarning("rigidbodyPersonaje.velocity.x=" + rigidbodyPersonaje.velocity.x);
        // Scaled by deltaTime: with the default 500 and a 0.02 s frame, the added acceleration is
        // 10 upward.
        rigidbodyPersonaje.AddForce(Vector3.up * Time.deltaTime * impulsoVertical, ForceMode.Acceleration);
    }
}
