/*
 * Destroys its own game object immediately in Start, so Update never runs.
 */
using UnityEngine;

public class NoodleDestroyOnAndroid : MonoBehaviour
{
    void Start()
    {
        DestroyImmediate(gameObject);
    }

    void Update()
    {
    }
}
