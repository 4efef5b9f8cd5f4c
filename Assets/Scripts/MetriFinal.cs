using UnityEngine;
using UnityEngine.UI;

public class MetriFinal : MonoBehaviour {
    public meter gm;
    public Text metersText;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rebuilt every frame from gm.distance with an " m" suffix.
        metersText.text = string.Empty + gm.distance + " m";
	}
}
