using UnityEngine;
using UnityEngine.UI;

public class MoveScript : MonoBehaviour {

    public Button Text;
    public Canvas yourcanvas;

    // Use this for initialization
    void Start () {
        Text = Text.GetComponent<Button>();

        // enable the yourCanvas
        yourcanvas.enabled = true;

    }
	
    public void Press () {
        Text.enabled = true;

        //Destroy the button component after 1 second
        Destroy(Text, 1f);

        //disable the theCanvas
        yourcanvas.enabled = false;
    }
	
}
