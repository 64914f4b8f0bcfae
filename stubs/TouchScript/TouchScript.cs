// Stand-in for TouchScript: its layer list and the gestures the game listens to. The host recognises a
// gesture by calling its method (Tap, Press, Drag, Flick); a disabled or inactive gesture raises nothing.
using System;
using System.Collections.Generic;
using TouchScript.Layers;
using UnityEngine;

namespace TouchScript {
    public class TouchManager {
        public static TouchManager Instance { get; } = new TouchManager();
        public readonly List<TouchLayer> Layers = new List<TouchLayer>();

        /// <summary>Inserts the layer at the index; one already there moves only if addIfExists.</summary>
        public bool AddLayer(TouchLayer layer, int index, bool addIfExists = true) {
            if (Layers.Contains(layer)) {
                if (!addIfExists) return false;
                Layers.Remove(layer);
            }
            Layers.Insert(Math.Min(index, Layers.Count), layer);
            return true;
        }
    }
}

namespace TouchScript.Layers {
    public class TouchLayer : MonoBehaviour { }
    public class UILayer : TouchLayer { }
}

namespace TouchScript.Gestures {
    public class GestureStateChangeEventArgs : EventArgs {
        public Gesture.GestureState State { get; internal set; }
        public Gesture.GestureState PreviousState { get; internal set; }
    }

    public class Gesture : MonoBehaviour {
        public enum GestureState { Idle, Possible, Began, Changed, Ended, Cancelled, Failed }

        public GestureState State { get; private set; }
        public event EventHandler<GestureStateChangeEventArgs> StateChanged;

        protected bool ChangeState(GestureState state) {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            var previous = State;
            State = state;
            StateChanged?.Invoke(this, new GestureStateChangeEventArgs { State = state, PreviousState = previous });
            return true;
        }
    }

    public class TapGesture : Gesture {
        public event EventHandler<EventArgs> Tapped;
        public void Tap() { if (ChangeState(GestureState.Ended)) Tapped?.Invoke(this, EventArgs.Empty); }
    }

    public class PressGesture : Gesture {
        /// <summary>
        /// Press raises only StateChanged here. TouchScript's PressGesture also raises its Pressed
        /// event, and its FlickGesture raises Flicked, but these stubs have neither event.
        /// </summary>
        public void Press() { ChangeState(GestureState.Ended); }
    }

    public class FlickGesture : Gesture {
        public Vector2 ScreenFlickVector { get; private set; }
        public float ScreenFlickTime { get; private set; }

        public void Flick(Vector2 vector, float seconds) {
            ScreenFlickVector = vector;
            ScreenFlickTime = seconds;
            ChangeState(GestureState.Ended);
        }
    }

    public class TransformGesture : Gesture {
        public event EventHandler<EventArgs> Transformed, TransformCompleted;
        public Vector2 NormalizedScreenPosition { get; private set; }
        public Vector2 PreviousNormalizedScreenPosition { get; private set; }

        /// <summary>A drag from one normalized screen point to another, then its end.</summary>
        public void Drag(Vector2 from, Vector2 to) {
            PreviousNormalizedScreenPosition = from;
            NormalizedScreenPosition = to;
            if (!ChangeState(GestureState.Changed)) return;
            Transformed?.Invoke(this, EventArgs.Empty);
            ChangeState(GestureState.Ended);
            TransformCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}
