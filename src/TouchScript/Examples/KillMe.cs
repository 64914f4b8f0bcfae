/*
 * Destroys its GameObject after Delay seconds, or within Start itself, without waiting, when Delay
 * is zero.
 */
using System.Collections;
using UnityEngine;

namespace TouchScript.Examples
{
    public class KillMe : MonoBehaviour
    {
        public float Delay = 1f;

        private IEnumerator Start()
        {
            if (Delay != 0f) yield return new WaitForSeconds(Delay);
            Destroy(gameObject);
        }
    }
}
