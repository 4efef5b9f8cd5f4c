/*
 * Turns vsync off so Application.targetFrameRate applies, then reapplies target each physics step
 * whenever the two differ.
 */
using UnityEngine;

public class TargetFrameRate : MonoBehaviour
{
    public int target = 30;

    void Start()
    {
        QualitySettings.vSyncCount = 0;
    }

    void FixedUpdate()
    {
        
        if (target != Application.targetFrameRate)
        {
            Application.targetFrameRate = target;
        }
    }

    }
