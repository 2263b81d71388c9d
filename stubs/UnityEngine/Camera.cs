// Stand-in for Unity's Camera: an orthographic view the size of the Screen; Camera.main is the first enabled
// camera on an active object tagged "MainCamera".
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 1f;

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public float aspect { get { return (float)pixelWidth / pixelHeight; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.s_Objects)
				{
					if (go.m_Destroyed || go.tag != "MainCamera" || !go.activeInHierarchy)
						continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		// Orthographic mapping: the screen centre is the camera's position, half the height is orthographicSize.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize / (pixelHeight * 0.5f);
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - pixelWidth * 0.5f) * unit, c.y + (p.y - pixelHeight * 0.5f) * unit, c.z + p.z);
		}
	}
}
