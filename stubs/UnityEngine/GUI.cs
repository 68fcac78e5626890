// Stand-in for the Unity engine's immediate-mode GUI and Input. Not the engine; only what the game's
// scripts call. Nothing is drawn: each Box and Button is recorded for EngineHost to show, and a
// Button answers the click that EngineHost gives.
namespace UnityEngine {

	public class GUIStyle {
		public string name = "";
	}

	public static class GUI {
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static void Box(Rect position, string text, GUIStyle style) {
			EngineHost.Draw("Box", matrix.Apply(position), text, style);
		}

		/// <summary>
		/// True in the frame of a click inside the rect; the first button hit takes the click.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			Rect onScreen = matrix.Apply(position);
			EngineHost.Draw("Button", onScreen, text, style);
			if (EngineHost.click != null && onScreen.Contains(EngineHost.click.Value.x, EngineHost.click.Value.y)) {
				EngineHost.click = null;
				return true;
			}
			return false;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch {
		public TouchPhase phase;
	}

	public static class Input {
		internal static Touch[] touchList = new Touch[0];
		internal static bool mouseHeld;
		internal static KeyCode down, up;

		public static int touchCount {
			get { return touchList.Length; }
		}

		public static Touch[] touches {
			get { return (Touch[])touchList.Clone(); }
		}

		public static Touch GetTouch(int index) {
			return touchList[index];
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key != KeyCode.None && key == down;
		}

		public static bool GetKeyUp(KeyCode key) {
			return key != KeyCode.None && key == up;
		}
	}
}
