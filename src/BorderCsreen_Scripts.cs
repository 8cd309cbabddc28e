/*
 * Keeps the main camera from scrolling past a border marker. While the marker is visible, its
 * BorderCode picks one CameraScroller limit, and that limit is pinned to the camera's current
 * position. Once the marker leaves view, the limit falls back to a fixed three units from the
 * origin. CameraScroller's Drag and follow mode clamp their target to these limits.
 */
using UnityEngine;

public class BorderCsreen_Scripts : MonoBehaviour {

    public int BorderCode;

    void OnBecameVisible()
    {
        // Nothing happens without a main camera, and that camera must carry a CameraScroller.
        // Codes -1 and 1 set MinX and MaxX, codes -2 and 2 set MinY and MaxY, and any other code
        // is ignored.
        if (Camera.main != null) {
            switch (BorderCode) {
                case -1:
                    Camera.main.GetComponent<CameraScroller>().MinX = Camera.main.transform.position.x;
                    // The follow target is snapped to the new limit as well, so the lerp in
                    // CameraScroller.Update stops carrying the camera past the border it just
                    // reached.
                    Camera.main.GetComponent<CameraScroller>().PositionFollow.x = Camera.main.GetComponent<CameraScroller>().MinX;
                    break; //min x

                case 1:
                    Camera.main.GetComponent<CameraScroller>().MaxX = Camera.main.transform.position.x;
                    Camera.main.GetComponent<CameraScroller>().PositionFollow.x = Camera.main.GetComponent<CameraScroller>().MaxX;
                    break; //max x

                case -2:
                    Camera.main.GetComponent<CameraScroller>().MinY = Camera.main.transform.position.y;
                    Camera.main.GetComponent<CameraScroller>().PositionFollow.y = Camera.main.GetComponent<CameraScroller>().MinY;
                    break; //min y

                case 2:
                    Camera.main.GetComponent<CameraScroller>().MaxY = Camera.main.transform.position.y;
                    Camera.main.GetComponent<CameraScroller>().PositionFollow.y = Camera.main.GetComponent<CameraScroller>().MaxY;
                    break; //max y

            }
        }

    }

    void OnBecameInvisible()
    {
        // For example, if MaxX was pinned at 4.2 when the right border appeared, it becomes 3
        // again here, so the next Drag clamps the target's x to 3 or less.
        if (Camera.main != null)
        {
            switch (BorderCode)
            {
                case -1:
                    Camera.main.GetComponent<CameraScroller>().MinX = -3f;
                    break; //min x

                case 1:
                    Camera.main.GetComponent<CameraScroller>().MaxX = 3f;
                    break; //max x

                case -2:
                    Camera.main.GetComponent<CameraScroller>().MinY = -3f;
                    break; //min y

                case 2:
                    Camera.main.GetComponent<CameraScroller>().MaxY = 3f;
                    break; //max y

            }
        }

    }

}
