/*
 * Watches the first touch each frame. When a touch starts, it raycasts up to 50 units against
 * layerMask and calls OnTouch(true) on the DragableObject it hits; when the touch ends, it calls
 * OnTouch(false). The isTouched flag makes each call happen once per change of state.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour
{
    public Camera camera;
    public LayerMask layerMask;
    private bool isTouched;
    DragableObject currentDragableObject;

    void Start()
    {
        // This replaces any camera assigned in the inspector with the first Camera found.
        camera = Object.FindObjectOfType<Camera>();
    }

    void Update()
    {
        if (isTouched == false && GetTouchState() == true)   //touch started
        {
            if (ProcessTouchedObject() == true)
                currentDragableObject.OnTouch(state: true);
            isTouched = true;
        }
        else if (isTouched == true && GetTouchState() == false) //touch ended
        {
            // A null check is needed because the touch may have started on nothing with a
            // DragableObject.
            if (currentDragableObject != null)
                currentDragableObject.OnTouch(state: false);
            isTouched = false;
        }
    }

    bool ProcessTouchedObject()
    {
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;
        if (Physics.Raycast(ray, out hitInfo, 50f, layerMask))
        {
            currentDragableObject = hitInfo.collider.GetComponent<DragableObject>();
            return currentDragableObject != null;
        }
        return false;
    }
    bool GetTouchState()
    {
        // Only the first touch counts. Began, Moved and Stationary mean held, and every other
        // phase means released.
        if (Input.touchCount == 0) return false;
        Touch t = Input.GetTouch(0);
        if (t.phase == TouchPhase.Began) return true;
        else if (t.phase == TouchPhase.Moved) return true;
        else if (t.phase == TouchPhase.Stationary) return true;
        else if (t.phase == TouchPhase.Ended) return false;
        else if (t.phase == TouchPhase.Canceled) return false;
        return false;
    }

    void CallOnTouchStart(int objectId)
    {
    }

    void CallOnTouchEnd(int objectId)
    {
    }

}
