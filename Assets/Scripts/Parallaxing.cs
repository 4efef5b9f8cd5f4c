using UnityEngine;

/// <summary>
/// Moves each layer against the camera's horizontal motion by an amount set by the layer's depth,
/// so deeper layers appear to scroll at a different rate.
/// </summary>
public class Parallaxing : MonoBehaviour
{

	public Transform[] backgrounds;		// Array (list) of all the back and foregrounds to be parallaxed
	private float[] parallaxScales;		// The proportion of the camera's movement to move the backgrounds by
	public float smoothing;				// How smooth the parallax is going to be. Make sure to set this above 0
	public float parallax;

	private Transform cam;				// Reference to the main cameras transform
	private Vector3 previousCamPos;		// The position of the camera in the previous frame
	public int ok;

	// Is called when the script instance is being loaded.
	void Awake()
	{
		// set up the camera reference
		cam = Camera.main.transform;
	}

	// Use this for initialization
	void Start ()
	{
		// The previous frame had the current frame's camera position
		previousCamPos = cam.position;

		// Assigning coresponding parallaxScales
		parallaxScales = new float[backgrounds.Length];
		for (int i = 0; i < backgrounds.Length; i++) {
			// The scale is the negated z: a layer at z = -2 moves 2 units opposite to each unit of
			// camera travel, and a layer at z = 0 stays put.
			parallaxScales [i] = backgrounds [i].position.z * -1;
		}
	}

	/// <summary>
	/// Lerp uses smoothing * fixedDeltaTime as its factor, so a smoothing of 0 freezes every layer.
	/// previousCamPos is updated only after the loop, so all layers share the same camera delta.
	/// </summary>
	void FixedUpdate ()
	{
		// for each background
        for (int i = 0; i < backgrounds.Length; i++)
        {
            // the parallax is the opposite of the camera movement because the previous frame multiplied by the scale
            parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];
            // set a targetx which has the current position is x position plus the parallax
            float backgroundTargetPosX = backgrounds[i].position.x + parallax;
            // create a target position which is the background's current position with its target x position
            Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z);
            // fade between the current position and the target position using lerp
            backgrounds [i].position = Vector3.Lerp(backgrounds [i].position, backgroundTargetPos, smoothing * Time.fixedDeltaTime);
        }
		// set the previousCamPos to the camera's position at the end of the frame
		previousCamPos = cam.position;
	}
}
