/*
 * Works while a collider named exactly Personaje is inside this trigger. On enter and on every
 * stay callback, it pushes that collider's rigidbody further along X in the direction it is
 * already moving slowly. Exit only logs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SalirAscensor : MonoBehaviour
    {
        public float fuerzaHaciaDerecha = 500f;
        public float fuerzaHaciaIzquierda = 500f;

   

        void OnTriggerEnter(Collider col)
        {
            if(col.name == "Personaje")
            {
                Debug.Log("[ForzarCaidaPersonaje] OnTriggerEnter: " + col.name);
                AplicarSalirAscensor(col.GetComponent<Rigidbody>());
            }
        }

        void OnTriggerStay(Collider col)
        {
            if(col.name == "Personaje")
            {
                Debug.Log("[ForzarCaidaPersonaje] OnTriggerStay: " + col.name);
                AplicarSalirAscensor(col.GetComponent<Rigidbody>());
            }
        }

        void OnTriggerExit(Collider col)
        {
            if(col.name == "Personaje")
            {
                Debug.Log("[ForzarCaidaPersonaje] OnTriggerExit: " + col.name);
            }
        }
        
        /// <summary>
        /// A push happens only when the horizontal speed is small: between 0.0001 and 1 to the
        /// right, or between -1 and -0.0001 to the left. Near-zero or faster motion gets no force,
        /// and a zero or negative strength turns that side off.
        /// </summary>
        void AplicarSalirAscensor(Rigidbody rigidbodyPersonaje)
        {
            Debug.LogWarning("rigidbodyPersonaje.velocity.x=" + rigidbodyPersonaje.velocity.x);

            if(fuerzaHaciaDerecha > 0)
            {
                if(rigidbodyPersonaje.velocity.x >= 0.0001f && rigidbodyPersonaje.velocity.x <= 1)
                {
                    // Scaling by Time.deltaTime ties each push to the step length. With deltaTime
                    // 0.02, a strength of 500 becomes an acceleration of 10 for that call.
                    rigidbodyPersonaje.AddForce((Vector3.right * Time.deltaTime) * fuerzaHaciaDerecha, ForceMode.Acceleration);
                }
            }

            if(fuerzaHaciaIzquierda > 0)
            {
                if(rigidbodyPersonaje.velocity.x <= -0.0001f && rigidbodyPersonaje.velocity.x >= -1)
                {
                    rigidbodyPersonaje.AddForce((Vector3.left * Time.deltaTime) * fuerzaHaciaIzquierda, ForceMode.Acceleration);
                }
            }
        }
    }
