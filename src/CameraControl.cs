using UnityEngine;

/// <summary>
/// Drags the level button holder sideways with the pointer and snaps it to one of numSets pages on
/// release.
/// </summary>
public class CameraControl : MonoBehaviour 
{
	/// <summary>
	/// Static so level buttons can ignore a release that ends a swipe or happens during the snap
	/// animation.
	/// </summary>
	public static bool isSwiping = false;
	//Track start position of all sets
	private Vector3 startPosition;
	//Reference to element with all level buttons on it
	public GameObject levelButtonHolder;
	//Track swipe start position of buttonHolder
	private Vector3 buttonHolderStartPosition;
	//Track whether or not a swipe is ongoing
	private bool isMoving = false;
	//Bools where true means the swipe action has been completed and the camera has just passed a set
	private bool advance = false;
	private bool reverse = false;
	//Bool where true if the swip action has been completed but the set camera has not passed a set
	private bool returnToStart = false;
	/// <summary>
	/// Width of one page; must match setOffset in LevelButtonCreator so a snap lands exactly on the
	/// next 25-button set.
	/// </summary>
	private float setOffset = 4.6f;
	private int numSets = 4;
	private int currentSet = 0;
	private float speed = 9f;
	//Reference to pagination element that shows user which set they are on
	public GameObject paginationControl;

	// Use this for initialization
	void Start () 
	{
		buttonHolderStartPosition = levelButtonHolder.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//If user is clicking the mouse we need to check the movement between this update and the last one so start tracking if it isn't already
		//A press during the snap to a page waits until the holder has settled, then starts a new swipe
		if(Input.GetMouseButton(0) && !isMoving) //left mouse button
		{
			if(!isSwiping)
			{
				isSwiping = true;
				//Track start position of mouse
				startPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
			//Otherwise we need to check the change in position since the last update
			else
			{
				Vector3 newMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				float xChange = newMousePos.x - startPosition.x;

				//If there is more change along the x axis the user is conducting the correct swipe for this object
				//Check that the user isn't swiping in a direction where there are no more sets && They are going in the correct direction
				if((xChange < 0 && currentSet < numSets - 1) || (xChange > 0 && currentSet > 0))
				{
					//Set buttonHolder position to the new change along x
					levelButtonHolder.transform.position = buttonHolderStartPosition + new Vector3(xChange, 0f, 0f);
				}
			}
		}
		//Otherwie a click is not being conducted
		else
		{
			// Measured from the holder's resting position, so it is the drag distance applied
			// during this swipe.
			float xMove = levelButtonHolder.transform.position.x - buttonHolderStartPosition.x;
			//Only take action on release if we were not already moving to a proper mode and we are in a swipe
			if(!isMoving)
			{
				//If user has gone far enough the move up a set - right swipe
				if(xMove < -1f)
				{
					//Make the swipe in the proper direction - right swipe
					Debug.Log("ADVANCE");
					this.advance = true;
					//Signify we are going to begin moving
					isMoving = true;
					//Advance the pagination control
					paginationControl.SendMessage("advancePagination");
				}
				//Reverse the last swipe
				else if(xMove > 1f)
				{
					Debug.Log("REVERSE");
					this.reverse = true;
					//Signify we are going to begin moving
					isMoving = true;
					//Advance the pagination control
					paginationControl.SendMessage("reversePagination");
				}
				//Don't change sets yet just return the level holder to it's starting position
				else
				{
					this.returnToStart = true;
					//Signify we are going to begin moving
					isMoving = true;
				}
			}

			if(advance)
			{
				//Target end position to move to
				Vector3 target = (buttonHolderStartPosition - new Vector3(setOffset, 0f, 0f));
				//Get diff in positions to determine if we are close enough to be done moving
				Vector3 distance = (target - levelButtonHolder.transform.position);
				//If we are not close enough to the end we should keep moving
				if(distance.magnitude > 0.12f)
				{
					distance = distance.normalized;
					//Move in the UI direction rather than the world direction that we normally use in Vectors
					levelButtonHolder.transform.Translate(distance * (speed * Time.deltaTime));
				}
				//If we are close enough the become there and reset everything
				else
				{
					//We've changed a set
					currentSet++;
					levelButtonHolder.transform.position = target;
					this.advance = false;
					// The new resting position becomes the origin for the next swipe and target.
					buttonHolderStartPosition = levelButtonHolder.transform.position;
					//Signify that we are done moving
					this.isMoving = false;
				}
			}
			if(reverse)
			{
				//Target end position to move to
				Vector3 target = (buttonHolderStartPosition + new Vector3(setOffset, 0f, 0f));
				//Get diff in positions to determine if we are close enough to be done moving
				Vector3 distance = (target - levelButtonHolder.transform.position);
				//If we are not close enough to the end we should keep moving
				if(distance.magnitude > 0.12f)
				{
					distance = distance.normalized;
					//Move in the UI direction rather than the world direction that we normally use in Vectors
					levelButtonHolder.transform.Translate(distance * (speed * Time.deltaTime));
				}
				//If we are close enough the become there and reset everything
				else
				{
					//We've changed a set
					currentSet--;
					levelButtonHolder.transform.position = target;
					this.reverse = false;
					buttonHolderStartPosition = levelButtonHolder.transform.position;
					//Signify that we are done moving
					this.isMoving = false;
				}
			}
			if(returnToStart)
			{
				//Target end position to move to
				Vector3 target = this.buttonHolderStartPosition;
				//Get diff in positions to determine if we are close enough to be done moving
				Vector3 distance = (target - levelButtonHolder.transform.position);
				//If we are not close enough to the end we should keep moving
				if(distance.magnitude > 0.12f)
				{
					distance = distance.normalized;
					//Move in the UI direction rather than the world direction that we normally use in Vectors
					levelButtonHolder.transform.Translate(distance * (speed * Time.deltaTime));
				}
				//If we are close enough the become there and reset everything
				else
				{
					levelButtonHolder.transform.position = target;
					this.returnToStart = false;
					//Signify that we are done moving
					this.isMoving = false;
				}
			}
			// isSwiping stays true during the snap, so clicks on buttons are ignored until the
			// holder has settled.
			if(isMoving)
			{
				isSwiping = true;
			}
			else
			{
				isSwiping = false;
			}
		}
	}
}
