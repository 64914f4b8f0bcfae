/*
 * Sets the EventSystem's pixel drag threshold from a physical length in centimetres, using the
 * screen DPI. It falls back to an EventSystem on the same object when none is assigned.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PhysicalDragThreshold : MonoBehaviour
{
    private const float inchToCm = 2.54f;

    [SerializeField] private EventSystem eventSystem;
    [SerializeField] private float dragThresholdCM = 0.5f;

    private void Start()
    {
        if (eventSystem == null)
        {
            eventSystem = GetComponent<EventSystem>();
        }

        SetDragThreshold();
    }

    private void SetDragThreshold()
    {
        if (eventSystem != null)
        {
            // Example: 0.5 cm at 160 dpi gives 0.5*160/2.54 ≈ 31.5, truncated to 31 pixels.
            eventSystem.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / inchToCm);
        }
    }
}
