/*
 * Moves an orthographic camera smoothly toward PositionFollow, with target points clamped so the
 * view's edges stay within x_min..x_max and y_min..y_max. Refresh_MinMaxes turns those limits into
 * allowed centre ranges and must run again after the zoom or screen size changes.
 */
using UnityEngine;

public class mpCamera_Scroll_scr : MonoBehaviour
{


    public Vector3 PositionFollow;
    public float Inertia;

    public float OrthoZoomSpeed;


    public float Speed;

    public float Speedmax;


    public float x_min = -7;
    public float x_max = 7;
    public float y_min = -7;
    public float y_max = 7;

    private float leftBound;
    private float rightBound;
    private float upBound;
    private float downBound;

    private float BorderX;
    private float BorderY;

    public float Xmax;
    public float Xmin;

    public float Ymax;
    public float Ymin;

    private Camera Cam;

    // Use this for initialization
    void Start()
    {
        Speedmax = 0.7f;

        Cam = gameObject.GetComponent<Camera>();

        Refresh_MinMaxes();
    }

    public void Refresh_MinMaxes()
    {
        // Half the visible width: with orthographic size 5 on a 1920x1080 screen it is about 8.89,
        // so x_max 20 gives Xmax about 11.11 and x_min -20 gives Xmin about -11.11.
        BorderX = Cam.orthographicSize / Screen.height * Screen.width;
        BorderY = Cam.orthographicSize;

        leftBound = -BorderX;
        rightBound = BorderX;
        upBound = BorderY;
        downBound = -BorderY;

        Xmax = x_max - rightBound;
        Xmin = x_min + rightBound;

        Ymax = y_max - upBound;
        Ymin = y_min + upBound;
    }

    // Update is called once per frame
    void Update()
    {
        // Unscaled time keeps the camera moving while the game's time scale is zero or changed.
        transform.position = Vector3.SlerpUnclamped(transform.position, PositionFollow, Inertia * Time.unscaledDeltaTime);
    }

    public void SetBorder()
    {
        PositionFollow.x = Mathf.Clamp(PositionFollow.x, Xmin, Xmax);
        PositionFollow.y = Mathf.Clamp(PositionFollow.y, Ymin, Ymax);
    }

    public void LootAtObject(Transform obc)
    {
        Vector3 NewPos = obc.position;
        NewPos.x = Mathf.Clamp(NewPos.x, Xmin, Xmax);
        NewPos.y = Mathf.Clamp(NewPos.y, Ymin, Ymax);
        // Camera z is fixed at 10 rather than taken from the object.
        NewPos.z = 10;

        PositionFollow = NewPos;
    }
}
