/*
 * Scrolling helpers: ScrollingObjects gives its Rigidbody2D a constant x velocity at start, and
 * RepeatingBackground jumps its tile forward once it passes left of minus its collider width.
 */
using UnityEngine;

public class RepeatingBackground : MonoBehaviour
{

	BoxCollider2D groundCollider;
	float groundHorizontalLength;

	void Awake()
	{
		groundCollider = GetComponent<BoxCollider2D>();
		groundHorizontalLength = groundCollider.size.x;
	}

	void Update()
	{
		if (transform.position.x < -groundHorizontalLength)
		{
			RepositionBackground();
		}
	}

	private void RepositionBackground()
	{
		// Moves two widths forward: with width 20, x = -20.5 becomes 19.5.
		Vector2 groundOffSet = new Vector2(groundHorizontalLength * 2f, 0);
		transform.position = (Vector2)transform.position + groundOffSet;
	}

}

public class ScrollingObjects : MonoBehaviour
{

	Rigidbody2D rb2d;
	public float scrollSpeed;

	// Use this for initialization
	void Start()
	{
		rb2d = GetComponent<Rigidbody2D>();
		rb2d.velocity = new Vector2(scrollSpeed, 0);
	}

	void Update()
	{

	}
}
