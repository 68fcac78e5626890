/*
 * Defines the animation graph's core pieces: tree nodes that read clamped control values, layers
 * that hold named states, and transitions that move a layer from a source state to a destination.
 * Each UpdateGraph call on a layer drives either its active transition or its current state. Once
 * a transition reports done, the layer adopts its destination.
 */
using UnityEngine;
using Object=UnityEngine.Object;

namespace Lanvinia {
    public abstract class TreeNode {
        protected string[] controls;
        public AnimationGraph graph;
        protected TreeNode[] children;
        public State state;

        public TreeNode[] Children {
            get { return children; }
        }

        public override string ToString() {
            return "Node: " + GetType().ToString() +
                " Controls: " + (controls == null ? "None" : string.Join(",", controls));
        }

        public abstract void UpdateGraph(float remaining_weight);

        public abstract void ResetTime(float time);

        public abstract float NormalizedTime();

        public abstract void SetWrapMode(LanviniaWrapMode s);

        public string Control(int i) {
            return controls[i];
        }

        /// <summary>
        /// Reads the graph parameter named by the i-th control and clamps it, so 1.7 gives 1 and
        /// -0.2 gives 0.
        /// </summary>
        public float ControlValue(int i) {
            return Mathf.Clamp01(graph.ControlParams[controls[i]]);
        }

        public string[] Controls {
            get { return controls; }
        }
    }

    public abstract class BlendNode : TreeNode {
    }
}

namespace Lanvinia {
    public class Layer {
        public string name;
        public State[] states;
        public AnimationGraph graph;
        public int priority;

        private State _current_state;
        private Transition _current_transition;
        private State _desired_state;

        /// <summary>
        /// The null start destination makes CanBeMade accept any target, and the empty array means
        /// no guards.
        /// </summary>
        public Transition CreateDefaultTransition(State source) {
            return new CrossfadeTransition(source, null, 0.1f, new string[0]);
        }

        /// <summary>
        /// Must run before ChangeState or UpdateGraph; the first entry of states becomes both
        /// current and desired.
        /// </summary>
        public void Init() {
            _current_state = states[0];
            _desired_state = _current_state;
        }

        public State GetCurrentState() {
            return _current_state;
        }

        public State GetCurrentDestinationState() {
            if(_current_transition != null) {
                return _current_transition.Destination;
            }
            return null;
        }

        /// <summary>
        /// The desired state is stored even while a transition runs, so the request is retried by
        /// UpdateGraph once the layer sits on a non-looping state. Returns true when already in
        /// that state or when a transition starts.
        /// </summary>
        public bool ChangeState(string name) {
            State s = GetStateByName(name);
            if(s != null) {
                _desired_state = s;
            }
            if(_current_transition != null) {
                return false;
            }
            if(s == null) {
                Debug.LogError("Could not find the state: " + name.ToString());
                return false;
            }

            if(s != _current_state) {
                Transition t = _current_state.GetTransitionTo(s);

                if(t != null) {
                    _current_transition = t;
                    _current_transition.Start(s);
                    return true;
                }
                return false;
            }

            return true;
        }

        public override string ToString() {
            string s = "Layer: " + name + "\n";
            s += "States: \n";
            foreach(State state in states) {
                s += state.ToString() + "\n";
            }
            return s;
        }

        public void UpdateGraph(float remaining_weight) {
            // Finished transitions are committed first, so the destination updates in the same
            // call that completes the transition.
            if(_current_transition != null && _current_transition.IsDone()) {
                _current_state = _current_transition.Destination;
                _current_transition = null;
            }
            if(_current_transition != null) {
                _current_transition.UpdateGraph(remaining_weight);
            } else {
                _current_state.UpdateGraph(remaining_weight);
                // Non-looping states keep requesting the desired state; if it is the current one,
                // ChangeState just returns true.
                if(!_current_state.IsLooping) {
                    ChangeState(_desired_state.name);
                }
            }
        }

        public State GetStateByName(string name) {
            foreach(State s in states) {
                // Compares case-insensitively under the current culture; the first match in array
                // order wins.
                if(s.name.Equals(name, System.StringComparison.CurrentCultureIgnoreCase)) {
                    return s;
                }
            }
            return null;
        }
    }

    public abstract class Transition {
        public bool WaitTillEnd;
        protected State destination;
        private State _start_destination;
        protected string[] guards;
        /// <summary>
        /// Starts true, so IsDone reports true until Start is called.
        /// </summary>
        protected bool finished = true;
        protected State source;

        protected State start_destination {
            get { return _start_destination; }
            set { _start_destination = value; }
        }

        public State Destination {
            get {
                return destination;
            }
        }

        public abstract void UpdateGraph(float remaining_weight);

        public virtual void Start(State dest) {
            finished = false;
            destination = dest;
            // Non-looping destinations restart from time 0, while looping ones keep their time.
            if(!destination.IsLooping) {
                destination.ResetTime(0);
            }
        }

        public virtual void Finish() {
        }

        /// <summary>
        /// Each guard must be allowed by the graph's TransitionHandler, and with no handler the
        /// guards pass. After that, a null start destination accepts any target; otherwise only
        /// that exact state is accepted.
        /// </summary>
        public virtual bool CanBeMade(State dest) {
            if(guards != null) {
                foreach(string guard in guards) {
                    if(source.layer.graph.TransitionHandler != null && 
                       !source.layer.graph.TransitionHandler.CanTransitionTo(
                                                                             guard, source.name, dest.name)) {
                        return false;
                    }
                }
            }
            if(start_destination == null) {
                return true;
            }
            return (dest == start_destination);
        }

        public bool IsDone() {
            return finished;
        }

        public override string ToString() {
            return string.Format("[Transition: Source={0} Destination={1} Type={2}]",
                                 source.name, (start_destination == null ? "*" : start_destination.name), GetType().ToString());
        }
    }
}
