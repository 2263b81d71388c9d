// Stand-in for Unity's Input: mouse and touches set through Engine.SetMouse/SetTouches; there is no keyboard.
namespace UnityEngine
{
	public static class Input
	{
		internal static Vector3 s_MousePosition;
		internal static bool s_Button0, s_Button0Last, s_Down, s_Up;
		internal static Touch[] s_Touches = new Touch[0];

		public static Vector3 mousePosition { get { return s_MousePosition; } }

		public static bool GetMouseButton(int button) { return button == 0 && s_Button0; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }

		public static bool GetKeyUp(KeyCode key) { return false; }

		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		// Called by Engine.Frame: button edges compare with the previous frame.
		internal static void BeginFrame()
		{
			s_Down = s_Button0 && !s_Button0Last;
			s_Up = !s_Button0 && s_Button0Last;
			s_Button0Last = s_Button0;
		}
	}
}
