/*
 * Lets a block be dragged along one axis, horizontal or vertical, between limits found by
 * raycasting to the nearest obstacles when the touch begins. On release the block snaps to a
 * 4.10-unit grid measured from where the drag began. A move of at least one cell is recorded in
 * GameManager for undo and the moves count, and the master box then checks whether it has reached
 * the destination. Calls to OnTouch(true) and then OnTouch(false) mark the start and end of each
 * drag; Update moves the block with the pointer in between.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ObjectType { Horizontal, Vertical };

public class DragableObject : MonoBehaviour
{
	public bool masterBox;
	public ObjectType objectType;

	public delegate bool DestinationReached();

	private Camera _camera;
	public LayerMask destinationLayer;
	BoxCollider thisCollider;

	/// <summary>
	/// Set by OnTouch; while it is true, Update moves the block to the pointer each frame.
	/// </summary>
	bool isObjectDragable;
	/// <summary>
	/// Drag range along the block's axis in world units, recomputed at the start of each drag; a
	/// side whose ray hits nothing keeps its old value.
	/// </summary>
	float lowerLimit;
	float upperLimit;

	//trying to get back the cube back to its original position
	Vector3 startingPosition;

	//positions snapping is going to be done being accounted for the initial position
	//initial position will be stored on the ontouch function
	//and snapping will be done by the gameobject
	Vector3 initPosition;
	/// <summary>
	/// True from the first OnTouch(true) until the next OnTouch(false), so repeated true calls
	/// during one drag neither recompute the limits nor move initPosition.
	/// </summary>
	bool snappingFlag;
	/// <summary>
	/// Size of one grid cell, used both for snapping and for deciding whether a move counts.
	/// </summary>
	float horizontalMoveThreshold = 4.10f;
	float verticalMoveThreshold = 4.10f;

	// Use this for initialization
	void Start()
	{
		_camera = FindObjectOfType<Camera>();
		thisCollider = GetComponent<BoxCollider>();
		// Captured once, so OnReset always returns the block to this position.
		startingPosition = transform.position;
	}

	// Update is called once per frame
	void Update()
	{
		if (isObjectDragable)
		{
			// Only the block's own axis follows the pointer, clamped between the limits so the
			// block stops at its neighbours.
			if (objectType == ObjectType.Horizontal)
				transform.position = new Vector3(Mathf.Clamp(GetMousePosition().x, lowerLimit, upperLimit), transform.position.y, transform.position.z);
			else
				transform.position = new Vector3(transform.position.x, Mathf.Clamp(GetMousePosition().y, lowerLimit, upperLimit), transform.position.z);
		}
	}

	public Vector3 GetMousePosition()
	{
		return _camera.ScreenToWorldPoint(Input.mousePosition);
	}

	public void OnTouch(bool state)
	{
		if (state && !snappingFlag)
		{
			GetLimits();
			initPosition = transform.position;
			snappingFlag = true;
		}

		else if (!state && snappingFlag)
		{
			SnapObject();
			snappingFlag = false;
		}

		isObjectDragable = state;
	}

	public void OnReset()
	{
		transform.position = startingPosition;
	}

	void GetLimits()
	{
		RaycastHit hit;
		Vector3 position = transform.position;

		if (objectType == ObjectType.Horizontal)
		{
			// Rays reach 50 units; the limit is where the block's centre sits when its edge meets
			// the hit, so a hit at x = 10 with a collider size.x of 8 gives an upper limit of 6.
			if (Physics.Raycast(position, Vector3.right, out hit, 50))
			{
				if (masterBox)
					upperLimit = GetUpperLimitForMaster(hit.transform);

				else
					upperLimit = hit.point.x - thisCollider.size.x * 0.5f;
			}

			if (Physics.Raycast(position, Vector3.left, out hit, 50))
				lowerLimit = hit.point.x + thisCollider.size.x * 0.5f;
		}
		else if (objectType == ObjectType.Vertical)
		{
			if (Physics.Raycast(position, Vector3.up, out hit, 50))
				upperLimit = hit.point.y - thisCollider.size.y * 0.5f;

			if (Physics.Raycast(position, Vector3.down, out hit, 50))
				lowerLimit = hit.point.y + thisCollider.size.y * 0.5f;
		}
	}

	float GetUpperLimitForMaster(Transform hitTransform)
	{
		RaycastHit hit;
		if (Physics.Raycast(transform.position, Vector3.right, out hit, 50))
		{
			// A destination hit lets the master box's centre travel all the way to the hit point,
			// half a block further than against an ordinary obstacle.
			if (hit.transform.CompareTag("Destination"))
				return hit.point.x;

			else
				return hit.point.x - thisCollider.size.x * 0.5f;
		}

		Debug.Log(upperLimit);

		// Reached only when this second ray misses; it falls back to the position of the obstacle
		// from the first ray.
		return hitTransform.position.x - thisCollider.size.x * 0.5f;
	}

	//snap on the basis of intitial point
	void SnapObject()
	{
		if (objectType == ObjectType.Horizontal)
		{
			float differenceOnX = transform.position.x - initPosition.x;
			// C#'s % keeps the sign of the dividend, so the remainder lies between -4.10 and 4.10
			// and gives how far the block went past a whole number of cells.
			differenceOnX = differenceOnX % horizontalMoveThreshold;
			SnapHorizontal(differenceOnX);

			//capture the movement of the block
			if (Mathf.Abs(transform.position.x - initPosition.x) > 4f)
			{

				// A move is recorded only when the snapped block ends more than 4 units from its
				// start, which means at least one cell; initPosition is stored so undo can put the
				// block back.
				GameManager.instance.ObjectMotionCapture(transform, initPosition);
			}

		}
		else
		{
			float differenceOnY = transform.position.y - initPosition.y;
			differenceOnY = differenceOnY % verticalMoveThreshold;
			SnapVertical(differenceOnY);

			//capture the movement of the block
			if (Mathf.Abs(transform.position.y - initPosition.y) > 4f)
			{

				GameManager.instance.ObjectMotionCapture(transform, initPosition);
			}
		}

		// Only the master box can finish a level.
		if (masterBox)
		{
			DestinationCheck();
		}
	}

	/// <summary>
	/// Rounds the offset to the nearest cell: a drag of +7.0 leaves 2.9, which is over half a cell
	/// (2.05), so the block moves on by 1.2 to +8.2; +6.0 leaves 1.9 and is pulled back to +4.1;
	/// -3.0 is pushed on by 1.1 to -4.1.
	/// </summary>
	void SnapHorizontal(float xDiff)
	{
		//snap it to the left side
		if (xDiff < -2)
		{
			// Offsets between -2 and 0 go to the else branch below, where x - xDiff still returns
			// the block to the cell it started from.
			if (Mathf.Abs(xDiff) > horizontalMoveThreshold / 2f)
			{
				transform.position = new Vector3(transform.position.x - (horizontalMoveThreshold - Mathf.Abs(xDiff)), transform.position.y, transform.position.z);
			}
			else
			{
				transform.position = new Vector3(transform.position.x - xDiff, transform.position.y, transform.position.z);
			}
		}

		//snap it to the right side
		else
		{
			if (xDiff > horizontalMoveThreshold / 2f)
			{
				transform.position = new Vector3(transform.position.x + (horizontalMoveThreshold - xDiff), transform.position.y, transform.position.z);
			}
			else
			{
				transform.position = new Vector3(transform.position.x - xDiff, transform.position.y, transform.position.z);
			}
		}
	}

	/// <summary>
	/// Applies the same rounding as SnapHorizontal, on the y axis.
	/// </summary>
	void SnapVertical(float yDiff)
	{
		//snap it to the down side
		if (yDiff < -2)
		{
			if (Mathf.Abs(yDiff) > verticalMoveThreshold / 2f)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y - (verticalMoveThreshold - Mathf.Abs(yDiff)), transform.position.z);
			}
			else
			{
				transform.position = new Vector3(transform.position.x, transform.position.y - yDiff, transform.position.z);
			}
		}

		//snap it to the up side
		else
		{
			if (yDiff > verticalMoveThreshold / 2f)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y + (verticalMoveThreshold - yDiff), transform.position.z);
			}
			else
			{
				transform.position = new Vector3(transform.position.x, transform.position.y - yDiff, transform.position.z);
			}
		}
	}

	void DestinationCheck()
	{
		RaycastHit hit;
		// Casts a 5-unit ray to the right; a hit on a Destination-tagged collider reports
		// completion with the parent's name, the level object such as "Level3".
		Ray ray = new Ray(transform.position, Vector3.right);

		if (Physics.Raycast(ray, out hit, 5f))
		{
			if (hit.transform.CompareTag("Destination") && masterBox)
			{
				LevelManager.instance.OnNewLevelComplete(transform.parent.name);
			}
		}

	}
}
