using UnityEngine;

/// <summary>
/// Each frame it eases the camera toward PositionFollow. When Follow is set, it eases toward
/// ObjectLook instead, clamped to the Min/Max limits.
/// </summary>
public class CameraScroller : MonoBehaviour
{

    public Vector3 PositionFollow;

    public float MaxX;
    public float MaxY;

    public float MinX;
    public float MinY;

    public float Speedfollow;

    public Transform ObjectLook;
    public bool Follow;

    public float orthoZoomSpeed;

    void Update()
    {
        //MAP ZOOM 2 TOUCH
        if (Input.touchCount == 2)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // ... change the orthographic size based on the change in distance between the touches.
            Camera.main.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

            // Keep the orthographic size between 1 and 2.7.
            Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, 1f, 2.7f);
            // Any two-finger touch resets the free target to the origin.
            PositionFollow = new Vector2(0, 0);
        }

        if (!Follow)
        {
            // z is pinned at -10, whatever was assigned to PositionFollow.
            PositionFollow.z = -10;
            // LerpUnclamped does not clamp the factor, so if Speedfollow * deltaTime is above 1
            // the camera overshoots the target.
            transform.position = Vector3.LerpUnclamped(transform.position, PositionFollow, Speedfollow * Time.deltaTime);
        }
        else
        {
            if (ObjectLook != null)
            {
                PositionFollow = ObjectLook.position;
                PositionFollow.x = Mathf.Clamp(PositionFollow.x, MinX, MaxX);
                PositionFollow.y = Mathf.Clamp(PositionFollow.y, MinY, MaxY);
                PositionFollow.z = -10;
                transform.position = Vector3.LerpUnclamped(transform.position, PositionFollow, Speedfollow * Time.deltaTime);
            }
        }

    }

    /// <summary>
    /// Only one-finger drags pan, so a pinch does not also move the map. Dragging also stops any
    /// following.
    /// </summary>
    public void Drag()
    {
        if (Input.touchCount < 2)
        {

            PositionFollow.y += Input.GetAxis("Mouse Y"); //Y axis
            PositionFollow.x += Input.GetAxis("Mouse X"); // X axis

            PositionFollow.x = Mathf.Clamp(PositionFollow.x, MinX, MaxX);
            PositionFollow.y = Mathf.Clamp(PositionFollow.y, MinY, MaxY);

            Follow = false;
            ObjectLook = null;
        }

    }


}
