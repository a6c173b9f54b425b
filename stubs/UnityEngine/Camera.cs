// Stand-in for UnityEngine.Camera: an orthographic view centred on the camera's position over the
// 720x1280 screen; Camera.main is the first enabled, active camera tagged "MainCamera".
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.cameras)
                    if (!c.m_Destroyed && c.m_Enabled && c.m_GameObject.activeInHierarchy && c.m_GameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * aspect;
            return new Vector3(c.x + (position.x / Screen.width * 2f - 1f) * w,
                               c.y + (position.y / Screen.height * 2f - 1f) * h,
                               c.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * aspect;
            return new Vector3(((position.x - c.x) / w + 1f) * 0.5f, ((position.y - c.y) / h + 1f) * 0.5f, position.z - c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }
}
