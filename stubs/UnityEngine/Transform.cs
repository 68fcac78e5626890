// Stand-in for the Unity engine (UnityEngine.Transform): position, rotation and the parent chain.
// Not the engine; only what the game's scripts call. A child follows its parent's position and
// rotation; scale is kept but does not enter positions.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) {
					_parent.children.RemoveAll(t => ReferenceEquals(t, this));
				}
				_parent = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		/// <summary>
		/// Turns +z toward the target, with y up.
		/// </summary>
		public void LookAt(Transform target) {
			Vector3 direction = target.position - position;
			if (direction.magnitude > 0) {
				rotation = Quaternion.LookRotation(direction);
			}
		}

		/// <summary>
		/// Moves along this transform's own axes.
		/// </summary>
		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}
	}
}
