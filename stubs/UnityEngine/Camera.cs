// Stand-in for UnityEngine.Camera (Unity 4): an orthographic or perspective camera looking along its forward
// (+z turned by its rotation); maps screen points (pixels, origin bottom left) to rays and world points back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		float aspectSet;	// 0: follow the screen

		// The enabled camera tagged "MainCamera", else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera[] cams = allCameras;
				foreach (Camera c in cams)
					if (c.gameObject.tag == "MainCamera") return c;
				return cams.Length > 0 ? cams[0] : null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.enabled) list.Add(c);
				return list.ToArray();
			}
		}

		public float aspect
		{
			get { return aspectSet > 0f ? aspectSet : pixelWidth / pixelHeight; }
			set { aspectSet = value; }
		}

		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }

		// Half the view's height at distance 1 (perspective) or in world units (orthographic).
		float HalfHeight { get { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Quaternion rot = transform.rotation;
			Vector3 right = rot * Vector3.right, up = rot * Vector3.up, forward = rot * Vector3.forward;
			float h = HalfHeight;
			float sx = (position.x / pixelWidth * 2f - 1f) * h * aspect;
			float sy = (position.y / pixelHeight * 2f - 1f) * h;
			if (orthographic)
				return new Ray(transform.position + right * sx + up * sy, forward);
			return new Ray(transform.position, forward + right * sx + up * sy);
		}

		// x, y in pixels; z the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Quaternion rot = transform.rotation;
			Vector3 d = position - transform.position;
			float lx = Vector3.Dot(d, rot * Vector3.right), ly = Vector3.Dot(d, rot * Vector3.up), lz = Vector3.Dot(d, rot * Vector3.forward);
			float h = orthographic ? HalfHeight : HalfHeight * lz;
			return new Vector3((lx / (h * aspect) + 1f) * 0.5f * pixelWidth, (ly / h + 1f) * 0.5f * pixelHeight, lz);
		}
	}
}
