/*
 * Each frame puts this object 4 units ahead of player on x, at y 3 and z -10.
 */
using UnityEngine;

public class CameraJucator : MonoBehaviour
{
	public Transform player;

	void Update () {
		transform.position = new Vector3 (player.position.x + 4, 3, -10);
	}

}
