// Stand-in for the Unity engine's navigation (UnityEngine.AI.NavMeshAgent). Not a navigation mesh:
// EngineHost moves the agent's object straight toward its destination at its speed and stops there.
namespace UnityEngine.AI {

	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		internal Vector3? target;

		public bool SetDestination(Vector3 target) {
			this.target = target;
			return true;
		}

		internal void Move(float deltaTime) {
			if (target == null) {
				return;
			}
			Vector3 toTarget = target.Value - transform.position;
			float step = speed * deltaTime;
			transform.position = toTarget.magnitude <= step ? target.Value : transform.position + toTarget.normalized * step;
		}
	}
}
