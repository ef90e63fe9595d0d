// Stand-in for Unity (UnityEngine): Camera; finds the main camera and maps screen and world points (no drawing).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>Pixels a world unit: an orthographic camera of size 5 on a 600 pixel high screen.</summary>
        private const float PixelsPerUnit = 60f;

        private static readonly List<Camera> s_cameras = new List<Camera>();

        public Camera()
        {
            s_cameras.Add(this);
        }

        /// <summary>The first enabled camera on an active scene object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                s_cameras.RemoveAll(camera => camera.IsDestroyed);
                return s_cameras.Find(camera => camera.gameObject.InScene && camera.enabled
                    && camera.gameObject.ActiveInHierarchy && camera.gameObject.tag == "MainCamera");
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) / PixelsPerUnit,
                eye.y + (position.y - Screen.height / 2f) / PixelsPerUnit, eye.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3((position.x - eye.x) * PixelsPerUnit + Screen.width / 2f,
                (position.y - eye.y) * PixelsPerUnit + Screen.height / 2f, position.z - eye.z);
        }
    }
}
