/*
 * Holds the root, pelvis and target object for root-motion work, and reads the pelvis pose in its
 * parent's local space.
 */
using System;
using UnityEngine;

namespace Lanvinia {
    public class RootMotionSetup {
        public Transform root;
        public Transform pelvis;
        public GameObject game_obj;

        public RootMotionSetup(Transform r, Transform p, GameObject go) {
            root = r;
            pelvis = p;
            game_obj = go;
            // Fields are assigned before the checks, and each missing argument throws, with pelvis
            // checked first.
            if(pelvis == null) {
                throw new System.Exception("Pelvis not specified!!! ");
            }
            if(root == null) {
                throw new System.Exception("Root not specified!!! ");
            }
            if(go == null) {
                throw new System.Exception("Target Game Object not specified!!! ");
            }
        }
        public Vector3 GetPelvisPosition() {
            return pelvis.localPosition;
        }

        public Vector3 GetPelvisRotation() {
            return pelvis.localEulerAngles;
        }
    }

}
