// Stand-in for UnityEngine.Input, Touch and TouchPhase: one touch fed by the host (Host.SetTouch); the mouse
// is never pressed.
namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static bool s_Has, s_Fed;
        static Touch s_Touch, s_Next;

        public static int touchCount { get { return s_Has ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            if (!s_Has || index != 0) throw new System.ArgumentException("Index out of bounds.");
            return s_Touch;
        }
        /// <summary>
        /// Always the origin here, whereas Unity reports the current pointer position in screen
        /// pixels.
        /// </summary>
        public static Vector3 mousePosition { get { return new Vector3(0f, 0f, 0f); } }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }

        internal static void Reset() { s_Has = s_Fed = false; }

        internal static void Feed(TouchPhase phase, Vector2 position)
        {
            s_Next = new Touch();
            s_Next.phase = phase;
            s_Next.position = position;
            s_Fed = true;
        }

        internal static void BeginFrame()
        {
            if (s_Fed)
            {
                s_Touch = s_Next;
                s_Has = true;
                s_Fed = false;
            }
            else if (s_Has) s_Touch.phase = TouchPhase.Stationary;
        }

        internal static void EndFrame()
        {
            if (s_Has && (s_Touch.phase == TouchPhase.Ended || s_Touch.phase == TouchPhase.Canceled)) s_Has = false;
        }
    }
}
