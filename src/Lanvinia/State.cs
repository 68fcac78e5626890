using UnityEngine;

namespace Lanvinia {
    public enum LanviniaWrapMode {
        Once,
        Loop
    }

    /// <summary>
    /// A state of a layer: its root node, which the library's caller hands in, and the transitions
    /// that leave it.
    /// </summary>
    public class State {
        public string name;
        public Layer layer;
        public TreeNode root;
        public Transition[] transitions;
        private LanviniaWrapMode _wrap_mode;

        public State(string name, TreeNode root, LanviniaWrapMode mode) {
            this.name = name;
            this.root = root;
            root.state = this;
            WrapMode = mode;
        }

        public LanviniaWrapMode WrapMode {
            get { return _wrap_mode; }
            set {
                _wrap_mode = value;
                root.SetWrapMode(value);
            }
        }

        public bool IsLooping {
            get { return _wrap_mode == LanviniaWrapMode.Loop; }
        }

        public void ResetTime(float time) {
            root.ResetTime(time);
        }

        public void UpdateGraph(float weight) {
            root.UpdateGraph(weight);
        }

        /// <summary>
        /// The first of its transitions that can be made to dest, or null if none can; a state with no
        /// transitions of its own takes its layer's default.
        /// </summary>
        public Transition GetTransitionTo(State dest) {
            if(transitions == null || transitions.Length == 0) {
                return layer.CreateDefaultTransition(this);
            }
            foreach(Transition t in transitions) {
                if(t.CanBeMade(dest)) {
                    return t;
                }
            }
            return null;
        }

        public override string ToString() {
            return "State: " + name + " (" + _wrap_mode + ")";
        }
    }

    /// <summary>
    /// Asked whether a guarded transition may be made.
    /// </summary>
    public interface ITransitionHandler {
        bool CanTransitionTo(string guard, string source, string destination);
    }

    public class AnimationGraph {
        public System.Collections.Generic.Dictionary<string, float> ControlParams =
            new System.Collections.Generic.Dictionary<string, float>();
        public ITransitionHandler TransitionHandler;
    }

    /// <summary>
    /// Over duration seconds from its Start, hands the destination remaining_weight times t and the
    /// source the rest; done when t reaches 1.
    /// </summary>
    public class CrossfadeTransition : Transition {
        public float duration;
        private float _elapsed;

        public CrossfadeTransition(State source, State destination, float duration, string[] guards) {
            this.source = source;
            this.start_destination = destination;
            this.duration = duration;
            this.guards = guards;
        }

        public override void Start(State dest) {
            base.Start(dest);
            _elapsed = 0;
        }

        public override void UpdateGraph(float remaining_weight) {
            _elapsed += Time.deltaTime;
            float t = duration > 0 ? Mathf.Clamp01(_elapsed / duration) : 1;
            destination.UpdateGraph(remaining_weight * t);
            source.UpdateGraph(remaining_weight * (1 - t));
            if(t >= 1) {
                finished = true;
            }
        }
    }

    public enum RootMotionExtractionType {
        None
    }

    public enum RootMotionRotExtractionType {
        None,
        Y
    }
}
