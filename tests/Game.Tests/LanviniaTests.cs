/*
 * Exercises a Lanvinia layer's state changes, a control-value clamp and root-motion bookkeeping
 * through stub nodes that record what the layer pushes into them. Each layer test builds a fresh
 * two-state layer with Layer(), which wires an Idle-to-Run crossfade guarded by "grounded" and a
 * handler that answers guard queries. The tests then call ChangeState and advance with
 * EngineHost.Step followed by layer.UpdateGraph so the crossfade can progress. Assertions read
 * back the stubs' Weight, Time and Mode fields to see what the layer did.
 */
using System;
using Lanvinia;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 36: the Lanvinia animation library, with the nodes and the guard handler that its caller
/// hands in.
/// </summary>
public class LanviniaTests {
	/// <summary>
	/// Stub tree node that stores the last weight, reset time and wrap mode it was handed instead
	/// of animating. Weight and Time start at -1, so an untouched node is told apart from one set
	/// to 0.
	/// </summary>
	class Node : TreeNode {
		public float Weight = -1, Time = -1;
		public LanviniaWrapMode Mode;

		/// <summary>
		/// The names go into the inherited controls array; in the clamp test, ControlValue(i)
		/// returns the graph parameter named at index i.
		/// </summary>
		public Node(params string[] controls) {
			this.controls = controls;
		}

		public override void UpdateGraph(float remaining_weight) { Weight = remaining_weight; }
		public override void ResetTime(float time) { Time = time; }
		/// <summary>
		/// Reports whatever ResetTime last stored as the normalised time.
		/// </summary>
		public override float NormalizedTime() { return Time; }
		public override void SetWrapMode(LanviniaWrapMode s) { Mode = s; }
	}

	/// <summary>
	/// Guard stub that records the last query as "guard:source-&gt;destination" and returns Allow,
	/// so a test refuses transitions by clearing it.
	/// </summary>
	class Handler : ITransitionHandler {
		public bool Allow;
		public string Asked;

		public bool CanTransitionTo(string guard, string source, string destination) {
			Asked = guard + ":" + source + "->" + destination;
			return Allow;
		}
	}

	/// <summary>
	/// Idle loops and Run plays once, and only Idle has an outgoing transition: a 0.5 crossfade to
	/// Run behind the "grounded" guard. The states' layer references are set before Init, and the
	/// handler starts with Allow true.
	/// </summary>
	static Layer Layer(out State idle, out State run, out Handler handler) {
		Scene.Fresh();
		var graph = new AnimationGraph { TransitionHandler = handler = new Handler { Allow = true } };
		idle = new State("Idle", new Node(), LanviniaWrapMode.Loop);
		run = new State("Run", new Node(), LanviniaWrapMode.Once);
		var layer = new Layer { name = "Base", states = new[] { idle, run }, graph = graph };
		idle.layer = run.layer = layer;
		idle.transitions = new Transition[] { new CrossfadeTransition(idle, run, 0.5f, new[] { "grounded" }) };
		layer.Init();
		return layer;
	}

	/// <summary>
	/// The state's root must be a stub Node for this cast to hold.
	/// </summary>
	static float Weight(State s) {
		return ((Node)s.root).Weight;
	}

	[Fact]
	public void ALayerCrossfadesToTheStateItIsSent() {
		Layer layer = Layer(out State idle, out State run, out Handler handler);
		// Lower-case "run" still succeeds while the handler sees "Idle->Run", so the state lookup
		// ignores case.
		Assert.True(layer.ChangeState("run"));
		Assert.Equal("grounded:Idle->Run", handler.Asked);
		// Starting the transition resets the destination's time to 0 and makes Run the destination
		// while Idle is still current.
		Assert.Equal(0, ((Node)run.root).Time);
		Assert.Same(run, layer.GetCurrentDestinationState());
		// Each pass advances engine time once, then pushes a full weight of 1 through the layer
		// for the crossfade to split.
		for (int i = 0; i < 12; i++) {
			EngineHost.Step();
			layer.UpdateGraph(1);
		}
		// Twelve steps in, Run holds 0.48 and Idle the remaining 0.52, so the two shares add up to
		// the 1 given to UpdateGraph.
		Assert.Equal(0.48f, Weight(run), 3);
		Assert.Equal(0.52f, Weight(idle), 3);
		for (int i = 0; i < 14; i++) {
			EngineHost.Step();
			layer.UpdateGraph(1);
		}
		// After 26 steps in all, the crossfade has finished and Run is current with the whole
		// weight.
		Assert.Same(run, layer.GetCurrentState());
		Assert.Equal(1, Weight(run));
	}

	[Fact]
	public void AGuardTheHandlerRefusesKeepsTheLayerWhereItIs() {
		Layer layer = Layer(out State idle, out _, out Handler handler);
		handler.Allow = false;
		// With the handler refusing, ChangeState returns false and no crossfade starts, so Idle
		// keeps the full weight.
		Assert.False(layer.ChangeState("Run"));
		EngineHost.Step();
		layer.UpdateGraph(1);
		Assert.Same(idle, layer.GetCurrentState());
		Assert.Equal(1, Weight(idle));
	}

	[Fact]
	public void AnUnknownStateIsRefusedAndLogged() {
		Layer layer = Layer(out State idle, out _, out _);
		// A name that matches no state is refused, and this exact error becomes the first log
		// line.
		Assert.False(layer.ChangeState("Jump"));
		Assert.Equal("Error: Could not find the state: Jump", EngineHost.Logged[0]);
		Assert.Same(idle, layer.GetCurrentState());
	}

	[Fact]
	public void AOneShotStateStaysWhereItWasSent() {
		Layer layer = Layer(out _, out State run, out _);
		layer.ChangeState("Run");
		for (int i = 0; i < 34; i++) {
			EngineHost.Step();
			layer.UpdateGraph(1);
		}
		// Run has no outgoing transitions, so after 34 steps it stays current with nothing
		// pending, and its root reports Once.
		Assert.Same(run, layer.GetCurrentState());
		Assert.Null(layer.GetCurrentDestinationState());
		Assert.Equal(LanviniaWrapMode.Once, ((Node)run.root).Mode);
	}

	[Fact]
	public void ControlValuesAreClampedToOne() {
		var graph = new AnimationGraph();
		// Speed is set above the range and turn within it, so ControlValue returns 1 for the 3 and
		// passes the 0.25 through.
		graph.ControlParams["speed"] = 3;
		graph.ControlParams["turn"] = 0.25f;
		var node = new Node("speed", "turn") { graph = graph };
		Assert.Equal(1, node.ControlValue(0));
		Assert.Equal(0.25f, node.ControlValue(1));
	}

	[Fact]
	public void RootMotionIsTheStepsDeltaAcrossALoopsWrapToo() {
		// The clip's root travels 10 along z and turns 90 about y from start to end.
		var info = new ClipRootMotionInfo {
			StartPosition = new Vector3(0, 0, 0), EndPosition = new Vector3(0, 0, 10),
			StartRotation = new Vector3(0, 0, 0), EndRotation = new Vector3(0, 90, 0),
		};
		info.ComputeRootMotion(new Vector3(0, 0, 2), new Vector3(0, 10, 0), 0.2f, WrapMode.Loop);
		// Samples taken at normalised 0.2 and then 0.9 give a z delta of 9 - 2 = 7.
		info.ComputeRootMotion(new Vector3(0, 0, 9), new Vector3(0, 80, 0), 0.9f, WrapMode.Loop);
		Assert.Equal(7, info.DeltaPosition.z, 4);
		// Time 1.1 crosses the loop end, so the delta spans the wrap: 10 - 9 = 1 up to the clip
		// end plus 1 from the start, giving 2; rotation gives 90 - 80 + 5 = 15.
		info.ComputeRootMotion(new Vector3(0, 0, 1), new Vector3(0, 5, 0), 1.1f, WrapMode.Loop);
		Assert.Equal(2, info.DeltaPosition.z, 4);
		Assert.Equal(15, info.DeltaRotation.y, 4);
		// The total position equals the clip's full span, and the rotation extraction reports the
		// y axis.
		Assert.Equal(new Vector3(0, 0, 10), info.TotalPosition);
		Assert.Equal(RootMotionRotExtractionType.Y, info.RotExtractionType);
	}

	[Fact]
	public void RootMotionSetupReadsThePelvisAndRefusesAMissingOne() {
		// The root is moved to x 5, yet the pelvis reads back its local offset and angles, so the
		// setup reports them relative to the root and not in world space.
		Scene.Fresh();
		GameObject root = Scene.Obj("Root", 5, 0, 0);
		GameObject pelvis = Scene.Obj("Pelvis");
		pelvis.transform.parent = root.transform;
		pelvis.transform.localPosition = new Vector3(0, 1, 0.5f);
		pelvis.transform.localEulerAngles = new Vector3(10, 20, 30);
		var setup = new RootMotionSetup(root.transform, pelvis.transform, root);
		Assert.Equal(new Vector3(0, 1, 0.5f), setup.GetPelvisPosition());
		Vector3 angles = setup.GetPelvisRotation();
		// The angles are rounded to three places to absorb float error in the read-back.
		Assert.Equal((10f, 20f, 30f), ((float)Math.Round(angles.x, 3), (float)Math.Round(angles.y, 3), (float)Math.Round(angles.z, 3)));
		// A null pelvis throws a plain Exception with exactly this message, and a null root throws
		// as well.
		Exception e = Assert.Throws<Exception>(() => new RootMotionSetup(root.transform, null, root));
		Assert.Equal("Pelvis not specified!!! ", e.Message);
		Assert.Throws<Exception>(() => new RootMotionSetup(null, pelvis.transform, root));
	}
}
