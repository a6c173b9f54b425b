/*
 * Eases the camera's orthographic size toward a target over about one second and passes each
 * frame's change in size on to FishPointManager. Awake registers the static instance, caches the
 * camera and starts the size at 8, so SetSize can only work after Awake has run. SetSize records
 * the target and starts the tween, and Update then steps the size until it reaches or passes the
 * target.
 */
using UnityEngine;
public class CameraShake : MonoBehaviour
{
    [HideInInspector]
    public Camera camera;
    #region 屏幕设配
    /// <summary>
    /// 脚本单例
    /// </summary>
    public static CameraShake instance = null;
    #endregion
    private void Awake()
    {
        instance = this;
        camera = transform.GetComponent<Camera>();
        camera.orthographicSize = 8.0f;
    }
    private void OnEnable()
    {
    }
    private float newSize;
    private float oldSize;
    private float cameraSize;
    private float targetSize;
    private float sizeValue;
    private bool isSizeTwn;
    public static float CameraSizeValue;
    private void Update()
    {
        if (isSizeTwn)
        {
            oldSize = camera.orthographicSize;
            // The whole difference is applied per second, so the zoom takes about one second: 8 to
            // 10 moves at 2 units per second, and 10 to 8 at -2.
            camera.orthographicSize += sizeValue / 1.0f * Time.deltaTime;
            // The comparison follows the sign of sizeValue, so an overshoot in either direction
            // snaps to the target, and a target equal to the current size finishes on the first
            // frame.
            if (sizeValue >= 0 ? camera.orthographicSize >= targetSize : camera.orthographicSize <= targetSize)
            {
                camera.orthographicSize = targetSize;
                isSizeTwn = false;
            }
            newSize = camera.orthographicSize;
            // The ratios sent here multiply out over the zoom to the target over the starting
            // size, the same value stored in CameraSizeValue, provided nothing else changes the
            // size partway through.
            FishPointManager.instance.SetChildPos(newSize / oldSize);
        }
    }
    public void SetSize(float size)
    {
        cameraSize = camera.orthographicSize;
        targetSize = size;
        sizeValue = targetSize - cameraSize;
        isSizeTwn = true;
        // This is the overall scale of the zoom, worked out once per call: 8 to 10 gives 1.25. It
        // is already updated when SetColliderSize runs on the next line.
        CameraSizeValue = targetSize / cameraSize;
        TouchManager.Instance.SetColliderSize();
    }
}
