/*
 * Keeps the Animator off from Start until Animation is called, which plays PlayerRun and switches
 * it on.
 */
using UnityEngine;

public class activator : MonoBehaviour
{
    public Animator animate;

    private void Start()
    {

        animate = GetComponent<Animator>();
        animate.enabled = false;
    }

    public void Animation(float horizontalInput)
    {

        animate.Play("PlayerRun");
        animate.enabled = true;

    }
}
