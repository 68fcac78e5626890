/*
 * Tracks per-frame root motion for one animation clip. The start and end pose setters keep the
 * Total values equal to end minus start. ComputeRootMotion turns each sampled pose into
 * DeltaPosition and DeltaRotation relative to the previous sample, then stores that sample for the
 * next call. Looping clips are handled by noticing when the fractional part of the time wraps
 * back.
 */
using UnityEngine;
using System;

using Object=UnityEngine.Object;

namespace Lanvinia {
    public class ClipRootMotionInfo {
        private Vector3 _StartRotation;
        private Vector3 _EndRotation;
        private Vector3 _TotalRotation;
        private Vector3 _StartPosition;
        private Vector3 _EndPosition;
        private Vector3 _TotalPosition;

        public float CurrentNormalizedWeight;
        public float PreviousTime = float.NegativeInfinity;
        public Vector3 PreviousPosition = Vector3.zero;
        public Vector3 PreviousRotation = Vector3.zero;
        public Vector3 DeltaPosition = Vector3.zero;
        public Vector3 DeltaRotation = Vector3.zero;

        public RootMotionExtractionType ExtractionType;
        public RootMotionRotExtractionType RotExtractionType = RootMotionRotExtractionType.Y;

        public Vector3 StartRotation {
            get {
                return _StartRotation;
            }
            // Each setter recomputes the total, so TotalRotation stays EndRotation minus
            // StartRotation whichever end is set last.
            set {
                _StartRotation = value;
                _TotalRotation = _EndRotation - _StartRotation;
            }
        }
        public Vector3 EndRotation {
            get {
                return _EndRotation;
            }
            set {
                _EndRotation = value;
                _TotalRotation = _EndRotation - _StartRotation;
            }
        }
        public Vector3 TotalRotation {
            get {
                return _TotalRotation;
            }
        }
        public Vector3 StartPosition {
            get {
                return _StartPosition;
            }
            set {
                _StartPosition = value;
                _TotalPosition = _EndPosition - _StartPosition;
            }
        }
        public Vector3 EndPosition {
            get {
                return _EndPosition;
            }
            set {
                _EndPosition = value;
                _TotalPosition = _EndPosition - _StartPosition;
            }
        }
        public Vector3 TotalPosition {
            get {
                return _TotalPosition;
            }
        }

        /// <summary>
        /// Call once per sample in time order, since each delta is measured against what the
        /// previous call stored.
        /// </summary>
        public void ComputeRootMotion(Vector3 CurrentPosition,
                                      Vector3 CurrentRotation,
                                      float CurrentTime,
                                      WrapMode mode) 
        {
            // These locals shadow the public fields, so results are published only by the
            // this-qualified assignments at the end.
            Vector3 DeltaPosition, DeltaRotation;

            // A smaller fractional part than last time means the loop wrapped, so motion is summed
            // as the rest of the old cycle plus the start of the new one. Example: times 1.9 then
            // 2.1 give 0.9 > 0.1; with start x 0, end x 10, previous x 9 and current x 1, the
            // delta is (10 - 9) + (1 - 0) = 2.
            if(mode == WrapMode.Loop &&
               PreviousTime - (int)PreviousTime > CurrentTime - (int)CurrentTime) {

                DeltaPosition = EndPosition - PreviousPosition +
                                (CurrentPosition - StartPosition);
                DeltaRotation = EndRotation - PreviousRotation +
                                (CurrentRotation - StartRotation);

            } else {

                DeltaPosition = CurrentPosition - PreviousPosition;
                DeltaRotation = CurrentRotation - PreviousRotation;

            }

            this.PreviousTime  = CurrentTime;
            this.PreviousPosition = CurrentPosition;
            this.PreviousRotation = CurrentRotation;
            this.DeltaPosition = DeltaPosition;
            this.DeltaRotation = DeltaRotation;

        }
    }
}
