// Stand-in for Unity's physics, rendering, audio and UI components (UnityEngine, UnityEngine.UI,
// UnityEngine.Events, UnityEngine.EventSystems). Physics moves rigidbodies by their velocity and
// raises the trigger messages of boxes that overlap.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public enum ForceMode { Acceleration }

    public class Rigidbody : Component {
        public Vector3 velocity;
        private Vector3 acceleration;

        public void AddForce(Vector3 force, ForceMode mode) { acceleration += force; }

        internal void Move(float deltaTime) {
            velocity += acceleration * deltaTime;
            acceleration = Vector3.zero;
            transform.position += velocity * deltaTime;
        }
    }

    public class Collider : Behaviour {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        internal readonly HashSet<Collider> inside = new HashSet<Collider>();

        internal bool Overlaps(Collider other) {
            Vector3 d = other.transform.position - transform.position, s = (size + other.size) / 2;
            return Mathf.Abs(d.x) <= s.x && Mathf.Abs(d.y) <= s.y && Mathf.Abs(d.z) <= s.z;
        }
    }

    public class BoxCollider : Collider { }

    internal static class Physics {
        /// <summary>Moves the bodies, then sends OnTriggerEnter, Stay and Exit to the triggers they touch.</summary>
        internal static void Step(float deltaTime) {
            var all = Host.roots.ToArray().SelectMany(r => r.GetComponentsInChildren<Component>()).ToArray();
            var bodies = all.OfType<Rigidbody>().ToArray();
            foreach (var body in bodies) body.Move(deltaTime);
            foreach (var trigger in all.OfType<Collider>().Where(c => c.isTrigger && c.enabled)) {
                foreach (var col in bodies.Select(b => b.GetComponent<Collider>()).Where(c => c != null && c.enabled)) {
                    if (trigger.Overlaps(col)) trigger.gameObject.SendMessage(trigger.inside.Add(col) ? "OnTriggerEnter" : "OnTriggerStay", col);
                    else if (trigger.inside.Remove(col)) trigger.gameObject.SendMessage("OnTriggerExit", col);
                }
            }
        }
    }

    public class Renderer : Behaviour { }

    public class AudioSource : Behaviour {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class TextMesh : Component {
        public string text;
    }

    public class CanvasGroup : Component {
        public float alpha = 1;
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        private UnityAction listeners;
        public void AddListener(UnityAction call) { listeners += call; }
        public void Invoke() { listeners?.Invoke(); }
    }
}

namespace UnityEngine.UI {
    public class Text : MonoBehaviour { public string text; }
    public class InputField : MonoBehaviour { public string text = ""; public bool interactable = true; }
    public class Toggle : MonoBehaviour { public bool isOn; }
    public class Slider : MonoBehaviour { public float value; }
    public class Button : MonoBehaviour { public Events.UnityEvent onClick = new Events.UnityEvent(); }
}

namespace UnityEngine.EventSystems {
    public class EventSystem : MonoBehaviour {
        public static EventSystem current;
        public int pixelDragThreshold = 10;
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

        private void Awake() { current = this; }
    }
}
