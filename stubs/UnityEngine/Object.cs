// Stand-in for the Unity engine (UnityEngine.Object): names, Unity's null for destroyed objects and
// its MissingReferenceException, Instantiate and Destroy. Not the engine; only what the game's
// scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string _name = "";
		internal bool destroyed;

		public virtual string name {
			get { return _name; }
			set { _name = value; }
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return o != null;
		}

		public override bool Equals(object other) {
			return other is Object o ? this == o : false;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Copies the original's GameObject with its children and components into the scene. Fields
		/// that point into the original's hierarchy point into the copy's.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map) {
				if (pair.Key is Component from && !(from is Transform)) {
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform) {
					continue;
				}
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray()) {
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// Public fields are what the inspector serializes, so they are what a copy takes.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.IsInitOnly) {
					continue;
				}
				object value = f.GetValue(from);
				if (value is Object o && map.TryGetValue(o, out Object mapped)) {
					value = mapped;
				} else if (value is Array array && array.GetType().GetElementType().IsSubclassOf(typeof(Object))) {
					var copied = (Array)array.Clone();
					for (int i = 0; i < copied.Length; i++) {
						if (copied.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) {
							copied.SetValue(m, i);
						}
					}
					value = copied;
				}
				f.SetValue(to, value);
			}
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0f);
		}

		/// <summary>
		/// The object goes at the end of the frame, or that many game seconds later.
		/// </summary>
		public static void Destroy(Object obj, float t) {
			if (obj == null) {
				return;
			}
			EngineHost.destroys.Add((obj, EngineHost.time + t));
		}

		// Unity's answer to a script that reaches through a destroyed object.
		internal static Object Alive(Object o) {
			if (o.destroyed) {
				throw new MissingReferenceException("The object of type '" + o.GetType().Name + "' has been destroyed but you are still trying to access it.");
			}
			return o;
		}

		internal virtual void DestroyNow() {
			destroyed = true;
		}
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) {
		}
	}
}
