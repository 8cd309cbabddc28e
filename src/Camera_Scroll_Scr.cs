/*
 * Pans and pinch-zooms an orthographic camera. CamEnable must run first, because it loads speed
 * and inertia from PlayerPrefs, caches the Camera and computes the bounds. Drag nudges the
 * PositionFollow target from the mouse axes, LootAtObject moves the target to an object, and
 * Update eases the transform toward the target every frame. A two-finger pinch instead resizes the
 * view, lowers pan speed and recomputes the bounds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
//перемотка камеры и зум
public class Camera_Scroll_Scr : MonoBehaviour

{

    public Vector3 PositionFollow;
    public float Inertia;
    public float OrthoZoomSpeed;
    public float Speed;
    public float Speedmax;
    private float leftBound , rightBound , upBound , downBound ,BorderX, BorderY;
    public float Xmax, Xmin, Ymax, Ymin;
    private bool Drags;

    private Camera Cam;



    public void CamEnable()
    {

        //проверяем все плеерпрефсы чувствительности перемотки и скорости инерции переносим к нам уже
        if (PlayerPrefs.HasKey("opt_cam_speed"))
        {
            Speed = PlayerPrefs.GetFloat("opt_cam_speed");
        }
        else
        {
            Speed = 0.7f;
        }

        if (PlayerPrefs.HasKey("opt_cam_inert"))
        {
            Inertia = PlayerPrefs.GetFloat("opt_cam_inert");
        }
        else
        {
            Inertia = 10;
        }

        // Speedmax caps pan speed, so pinching can only lower Speed below the loaded value, never
        // raise it above it.
        Speedmax = Speed;

        Cam = GetComponent<Camera>();
        Refresh_MinMaxes();
    }

    /// <summary>
    /// Keeps the view inside a square of half-size 7 on X and Z; the half-width is orthographicSize
    /// times the screen aspect. Example: size 3 at 1920x1080 gives BorderX 5.33, so X is limited to
    /// ±1.67 and Z (using the Y bounds) to ±4.
    /// </summary>
    public void Refresh_MinMaxes()
    {
        BorderX = Cam.orthographicSize/ Screen.height * Screen.width;
        BorderY = Cam.orthographicSize;

        leftBound = -BorderX;
        rightBound = BorderX;
        upBound = BorderY;
        downBound = -BorderY;

        Xmax = 7 - rightBound;
        Xmin = -7 + rightBound;
        Ymax = 7 - upBound;
        Ymin = -7 + upBound;
    }




    void Update()
    {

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
            float deltaMagmitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // The difference is positive when the fingers move together, which grows
            // orthographicSize and shows more of the map.
            Cam.orthographicSize += deltaMagmitudeDiff * OrthoZoomSpeed;
           Cam.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize , 1.5f , 3.3f);
            // Each pinch frame lowers Speed by 5 × OrthoZoomSpeed, whichever way the zoom goes,
            // down to 0.4.
            Speed = Speed - OrthoZoomSpeed * 5;
            Speed = Mathf.Clamp(Speed, 0.4f, Speedmax);
            Refresh_MinMaxes();

            // New bounds after a zoom can exclude the current target, so it is clamped again.
            PositionFollow.x = Mathf.Clamp(PositionFollow.x, Xmin, Xmax);
            PositionFollow.z = Mathf.Clamp(PositionFollow.z, Ymin, Ymax);
            transform.position = Vector3.Slerp(transform.position, PositionFollow, Inertia * 3);
            // Drags is false only during a pinch, which makes Drag ignore mouse motion while two
            // fingers are down.
            Drags = false;
        }

     
        else
        {

            transform.position = Vector3.SlerpUnclamped(transform.position, PositionFollow, Inertia * Time.unscaledDeltaTime);
            Drags = true;
        }



    }


    public void Drag()
    {
        if (Drags)
        {
        
                PositionFollow.z += Input.GetAxis("Mouse Z") * Speed;
                PositionFollow.x += Input.GetAxis("Mouse X") * Speed;
                SetBorder();
            
        }


    }

    public void SetBorder()
    {
        PositionFollow.x = Mathf.Clamp(PositionFollow.x, Xmin, Xmax);
        PositionFollow.z = Mathf.Clamp(PositionFollow.z, Ymin, Ymax);

    }


    public void LootAtObject(Transform obc)
    {
        Vector3 vecta = obc.position;
        vecta.x = Mathf.Clamp(vecta.x, Xmin, Xmax);
        vecta.z = Mathf.Clamp(vecta.z, Ymin, Ymax);
        // The target always gets a height of 10, and Update moves the camera toward that height.
        vecta.y = 10;
        PositionFollow = vecta;
    }
}
