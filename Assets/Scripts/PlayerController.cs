/*
 * Drives the runner: StartMoveing turns on automatic rightward movement, FixedUpdate checks ground
 * contact and applies horizontal velocity, and Update turns travelled x into a distance score and
 * steps speed up at set distances. Other scripts read speed and distance to pace spawning, and
 * setting speed to 0 stops movement and is what Points treats as the end of a run.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed = 5f;
    public float jumpVelocity = 10;
    public bool canMoveInAir = true;
    public LayerMask playerMask;

    private Transform myTrans;              //my transform
    private Transform tagGround;            //tag_ground of my child
    private Rigidbody2D myBody;
    public bool isGrounded;

    public int distance;

    private float hInput;
	private float beginpos;
	private float curpos;
	public GameObject Player;
	private int ok;
	public Animator animate;
    public GameObject MoveRightCanvas;
    public float time;
    public float spawnTime;
    public int t = 1;
    public float multiplier = 4.5f;
    

    // Use this for initialization
    void Start()
    {
        beginpos = Player.transform.position.x;
        myBody = GetComponent<Rigidbody2D>();
        myTrans = transform;
        // Finds the child tag_ground by path under this object's name; if the names differ, Find
        // returns null and .transform throws.
        tagGround = GameObject.Find(this.name + "/tag_ground").transform;
        animate = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        // Grounded when the line from the body to tag_ground hits any collider on the playerMask
        // layers.
        isGrounded = Physics2D.Linecast(myTrans.position, tagGround.position, playerMask);

        Move(hInput);
    }

    void Move(float horizontalInput)
    {
        // Returning early leaves the current velocity untouched, so an airborne jump keeps its
        // horizontal speed.
        if (!canMoveInAir && !isGrounded)
        {
            return;
        }

        // Only x is replaced, so gravity and jumps keep their vertical velocity; x ends up as
        // hInput times speed.
        Vector2 velocity = myBody.velocity;
        velocity.x = horizontalInput * speed;
        myBody.velocity = velocity;


    }

    public void Jump()
    {
        if (isGrounded)
        {
            myBody.velocity += jumpVelocity * Vector2.up;
        }
    }

	public void StartMoveing(float horizontalInput){
		// With speed 5, a 0.02 s frame and multiplier 4.5, hInput is 0.45 and x velocity is 0.45 ×
		// 5 = 2.25; Update keeps recomputing it once ok is 1.
		hInput = speed * Time.deltaTime * multiplier;
		ok = 1;
		MoveRightCanvas.SetActive (false);
	}

	public void Animation(float horizontalInput){
		animate.Play ("GemeObject");
	}

	public void Update(){
		curpos = Player.transform.position.x - beginpos;
		// The x travelled since Start is scaled by multiplier, so 10 units give distance 45.
		distance = Mathf.Abs(Mathf.RoundToInt(curpos * multiplier)); // convert a position to score
        // Each block adds 0.125 once when distance is in its window and t matches, then moves t
        // on, so steps must come in order. The first fires on the first frame; with the default
        // speed 5, the 27 steps lead to 8.375, and speed reaches 7 at the 16th, after distance
        // 475.
        if (distance <= 25 && t == 1)
        {
            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 25 && distance <= 50 && t == 2)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 50 && distance <= 75 && t == 3)
        {
            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 75 && distance <= 100 && t == 4)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 100 && distance <= 125 && t == 5)
        {
            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 125 && distance <= 150 && t == 6)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 150 && distance <= 175 && t == 7)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 175 && distance <= 200 && t == 8)
        {
            t = t + 1;
            speed = speed + 0.125f;
        }

        if (distance > 200 && distance <= 225 && t == 9)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 225 && distance <= 250 && t == 10)
        {
            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 250 && distance <= 275 && t == 11)
        {
            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 275 && distance <= 300 && t == 12)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 300 && distance <= 325 && t == 13)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 325 && distance <= 350 && t == 14)
        {
            t = t + 1;
            speed = speed + 0.125f;
        }

        if (distance > 350 && distance <= 375 && t == 15)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        // After t reaches 16 between distance 350 and 375, no step happens until distance passes
        // 475.
        if (distance > 475 && distance <= 500 && t == 16)
        {
            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 500 && distance <= 525 && t == 17)
        {
            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 525 && distance <= 550 && t == 18)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 1500 && distance <= 1600 && t == 19)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 1600 && distance <= 1700 && t == 20)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }


        if (distance > 1800 && distance <= 1900 && t == 21)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 2500 && distance <= 2600 && t == 22)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 3000 && distance <= 3100 && t == 23)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }

        if (distance > 3575 && distance <= 3600 && t == 24)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 4000 && distance <= 4050 && t == 25)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 4050 && distance <= 4100 && t == 26)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        if (distance > 4100 && distance <= 4200 && t == 27)
        {

            t = t + 1;
            speed = speed + 0.125f;
        }
        // Recomputed every frame so that speed increases reach the velocity; before StartMoveing
        // sets ok, hInput stays 0.
        if (ok == 1)
        {
            hInput = speed * Time.deltaTime * multiplier;
        
        }
    }
}
