using UnityEngine;

/// <summary>
/// CameraMove Class
/// Controls the camera posotion in Player position in z axis
/// </summary>
public class CameraMove: MonoBehaviour
{
	// This script is attached to the camera
	private float posX;
	/// <summary>
	/// posX, posY and posZ are cached in Start and are the only source for the position written
	/// each frame, so a move made by another script is overwritten on the next arrow key press.
	/// </summary>
	private float posZ;
	private float posY;
	// Our camera velocity
	private int camera_velocity = 10;



	// Use this for initialization
	void Start () 
	{
		// Assign the initial camera position 
		posX = transform.position.x;
		posY = transform.position.y;
		posZ = transform.position.z;
	}

	// Update is called once per frame
	void Update () 
	{
		// Check if the left arrow key is pressed
		if (Input.GetKey(KeyCode.LeftArrow)) 
		{
			// Modift the current position z displacement
			posX -= camera_velocity * Time.deltaTime;

			// Assign the modified position to the camera
			transform.position = new Vector3(posX, posY, posZ);
		}

		// Check if the right arrow key is pressed
		if (Input.GetKey(KeyCode.RightArrow)) 
		{
			// Modift the current position z displacement
			posX += camera_velocity * Time.deltaTime; 
			// Each key is tested on its own, so holding left and right together cancels out and
			// leaves the position unchanged.

			// Assign the modified position to the camera
			transform.position = new Vector3(posX, posY, posZ);
		}

		// Check if the up arrow key is pressed
		if (Input.GetKey(KeyCode.UpArrow)) 
		{
			// Modift the current position y displacement
			posY += camera_velocity * Time.deltaTime; 

			// Assign the modified position to the camera
			transform.position = new Vector3(posX, posY, posZ);
		}

		// Check if the down arrow key is pressed
		if (Input.GetKey(KeyCode.DownArrow)) 
		{
			// Modift the current position y displacement
			posY -= camera_velocity * Time.deltaTime; 

			// Assign the modified position to the camera
			transform.position = new Vector3(posX, posY, posZ);
		}
	}
}
