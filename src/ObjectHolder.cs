/*
 * Drags a block along one axis chosen by its tag, with x for "Horizontal" and y for "Vertical",
 * then snaps it to a 4.1-unit step when released. setCurrentObject has to run first, because it
 * stores the block's depth, the mouse position and the offset between the pointer and the block.
 * After that, moveObject makes the block follow the pointer, and fixPosition, given the position
 * at the moment of grabbing, rounds the distance travelled to a whole step. isCollide casts a
 * short ray from the block toward one side to detect neighbours.
 */
using UnityEngine;

public class ObjectHolder : MonoBehaviour
{
    private float depth;
    private GameObject currentObject;
    private float moveStepThresholdHorizontal;
    private float moveStepThresholdVertical;

    private Vector3 initMousePos;
    private Vector3 prevMousePos;

    private float difference;

    /// <summary>
    /// Both steps are the grid spacing that fixPosition rounds to.
    /// </summary>
    public ObjectHolder()
    {
        moveStepThresholdHorizontal = 4.1f;
        moveStepThresholdVertical = 4.1f;
    }

    public void setCurrentObject(GameObject thisObject)
    {
        currentObject = thisObject;
        // The z value is kept so that snapping leaves the block at its depth.
        depth = getPosition().z;
        initMousePos = Input.mousePosition;
        // Example: a pointer at world x 3.0 over a block at 2.0 gives an offset of 1.0, so
        // moveObject later places the block at pointer x minus 1.0. Any tag other than
        // "Horizontal" measures along y.
        if (currentObject.CompareTag("Horizontal"))
            difference = Camera.main.ScreenToWorldPoint(initMousePos).x - getPosition().x;
        else
            difference = Camera.main.ScreenToWorldPoint(initMousePos).y - getPosition().y;

        // A zero value means "no previous frame", so the first moveObject after a grab only
        // records a point and leaves the block in place.
        prevMousePos = Vector3.zero;
    }

    public GameObject getCurrentObject()
    {
        return currentObject;
    }

    public void fixPosition(Vector3 startPos)
    {
        if (currentObject != null)
        {
            if (currentObject.CompareTag("Horizontal"))
            {
                // Example with step 4.1: an offset of 7.0 leaves remainder 2.9, which is above
                // 2.05, so the block moves +1.2 to 8.2. An offset of 5.0 leaves 0.9 and moves back
                // to 4.1. The C# remainder keeps the sign of the offset, so a negative remainder
                // below -2.05 moves on to the next cell to the left in the same way.
                MoveHorizontal((getPosition().x - startPos.x) % moveStepThresholdHorizontal);
            }
            else if (currentObject.CompareTag("Vertical"))
            {
                // Vertical blocks use the same remainder rounding along y.
                MoveVertical((getPosition().y - startPos.y) % moveStepThresholdVertical);
            }
        }
    }

    public Vector3 getPosition()
    {
        return currentObject.transform.position;
    }

    public void setPosition(Vector3 position)
    {
        currentObject.transform.position = position;
    }

    public bool isCollide(Vector3 pos)
    {
        if (currentObject.CompareTag("Horizontal"))
        {
            // The side is chosen by comparing pos with the mouse position taken at the grab; type
            // 0 measures the collider along x and type 1 along y.
            if (pos.x < initMousePos.x)
                return isCollideOnSide(-Vector3.right, 0);
            else
                return isCollideOnSide(Vector3.right, 0);
        }
        else if (currentObject.CompareTag("Vertical"))
        {
            if (pos.y < initMousePos.y)
                return isCollideOnSide(-Vector3.up, 1);
            else
                return isCollideOnSide(Vector3.up, 1);
        }
        // A block with neither tag never reports a collision.
        return false;
    }

    public void moveObject(Vector3 movePos)
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(movePos);
        if (!prevMousePos.Equals(Vector3.zero))
        {
            if (currentObject.transform.CompareTag("Horizontal"))
            {
                // The off-axis coordinate is pinned to the block's current value, and the grab
                // offset is removed so the block does not jump to the pointer.
                pos.y = getPosition().y;
                pos.x = pos.x - difference;
            }
            else if (currentObject.transform.CompareTag("Vertical"))
            {
                pos.x = getPosition().x;
                pos.y = pos.y - difference;
            }
            // The z value comes from the block rather than from the screen-to-world conversion.
            pos.z = getPosition().z;
            setPosition(pos);
        }
        // This stores the adjusted world point, not a screen position.
        prevMousePos = pos;

    }

    private float getVerticalDiff()
    {
        return Input.mousePosition.y - initMousePos.y;
    }

    private bool isCollideOnSide(Vector3 side, int type)
    {
        // The ray length is half the collider size on that axis plus 0.5, so it only reaches
        // things within 0.5 of the block's face. For example, a size of 4 gives a length of 2.5.
        // Unity raycasts that start inside a collider do not hit that collider, so the block does
        // not detect itself.
        float borderHalf;
        if (type == 0)
            borderHalf = currentObject.GetComponent<BoxCollider>().size.x / 2.0f;
        else
            borderHalf = currentObject.GetComponent<BoxCollider>().size.y / 2.0f;
        Ray ray = new Ray(getPosition(), side);
        // The red line appears only in the editor and lasts one second.
        Debug.DrawRay(getPosition(), side * (borderHalf + 0.5f), Color.red, 1);
        if (Physics.Raycast(ray, borderHalf + 0.5f))
            return true;
        return false;
    }

    /// <summary>
    /// Example with a step of 4.1: an xDiff of -3.0 is below -2.05, so the block moves by -(4.1 -
    /// 3.0) = -1.1 to the next cell on the left. An xDiff of -1.0 falls in the last branch, which
    /// moves it +1.0 back to its start cell.
    /// </summary>
    private void MoveHorizontal(float xDiff)
    {
        if (xDiff > moveStepThresholdHorizontal / 2)
        {
            currentObject.transform.position = new Vector3(currentObject.transform.position.x + (moveStepThresholdHorizontal - xDiff), currentObject.transform.position.y, depth);
        }
        else if (xDiff < -moveStepThresholdHorizontal / 2)
        {
            currentObject.transform.position = new Vector3(currentObject.transform.position.x - (moveStepThresholdHorizontal + xDiff), currentObject.transform.position.y, depth);
        }
        else
        {
            currentObject.transform.position = new Vector3(currentObject.transform.position.x - xDiff, currentObject.transform.position.y, depth);
        }
    }

    /// <summary>
    /// Example: a yDiff of 2.0 is not above 2.05, so the last branch moves the block down 2.0 onto
    /// its start cell.
    /// </summary>
    private void MoveVertical(float yDiff)
    {
        if (yDiff > moveStepThresholdVertical / 2)
        {
            currentObject.transform.position = new Vector3(currentObject.transform.position.x, currentObject.transform.position.y + (moveStepThresholdVertical - yDiff), depth);
        }
        else if (yDiff < -moveStepThresholdVertical / 2)
        {
            currentObject.transform.position = new Vector3(currentObject.transform.position.x, currentObject.transform.position.y - (moveStepThresholdVertical + yDiff), depth);
        }
        else
        {
            currentObject.transform.position = new Vector3(currentObject.transform.position.x, currentObject.transform.position.y - yDiff, depth);
        }

    }

    /// <summary>
    /// Returns the pointer's world point, flattened onto the block's y and z only when no collider
    /// lies within 2.55 (half a step plus 0.5) to the left.
    /// </summary>
    private Vector3 moveObjLeft()
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Ray rayLeft = new Ray(getPosition(), -currentObject.transform.right);
        if (!Physics.Raycast(rayLeft, (moveStepThresholdHorizontal / 2.0f) + 0.5f))
        {
            pos.y = getPosition().y;
            pos.z = getPosition().z;
        }
        return pos;
    }

    /// <summary>
    /// This mirrors moveObjLeft, using the block's right direction.
    /// </summary>
    private Vector3 moveObjRight()
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Ray rayRight = new Ray(getPosition(), currentObject.transform.right);
        if (!Physics.Raycast(rayRight, (moveStepThresholdHorizontal / 2.0f) + 0.5f))
        {
            pos.y = getPosition().y;
            pos.z = getPosition().z;
        }
        return pos;
    }
}
