/*
 * Reads mouse button 0 every frame. A press over any collider not tagged "Background" starts a
 * drag through one reused ObjectHolder, holding the button moves the block each frame, and
 * releasing it snaps the block. Press is checked before release, so both can happen in the same
 * frame.
 */
using UnityEngine;

public class ObjectMover : MonoBehaviour
{
    public Transform leftExtents;
    public Transform rightExtents;
    public Transform topExtents;
    public Transform bottomExtents;
    public float depth;
    private ObjectHolder currentObject;

    private float moveStepThresholdVertical;
    private float moveStepThresholdHorizontal;
    
    private Transform transformHit;
    private Vector3 initPos;

    private bool mouseDown;

    void Start () {
        mouseDown = false;
        currentObject = new ObjectHolder();
	}
	
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            OnDragStart();
        }
        if (Input.GetMouseButtonUp(0))
        {
            OnDragEnd();
        }
        if (mouseDown)
            moveObject();
    }

    private bool isObjectTouched()
    {
        RaycastHit hitInfo;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hitInfo))
        {
            transformHit = hitInfo.collider.GetComponent<Transform>();
            // Objects tagged "Background" are never grabbed.
            if (transformHit && !transformHit.CompareTag("Background"))
            {
                return true;
            }
        }
        return false;
    }

    private void OnDragStart()
    {
        if (isObjectTouched())
        {
            mouseDown = true;
            currentObject.setCurrentObject(transformHit.gameObject);
            // This position is kept so that fixPosition can measure how far the block travelled.
            initPos = currentObject.getPosition();
        }
    }


    private void OnDragEnd()
    {
        // This runs on every release, even when the press hit nothing. fixPosition makes no change
        // while no object has been held.
        currentObject.fixPosition(initPos);
        mouseDown = false;
    }
    
    private void moveObject()
    {
        currentObject.moveObject(Input.mousePosition);
    }
}
