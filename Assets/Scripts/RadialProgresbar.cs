/*
 * Fills a radial loading image from currentAmount up to 100 at speed per second, showing the
 * whole-number percent until full, then hiding Loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class RadialProgresbar : MonoBehaviour {
	public Transform LoadingBar;
	public Transform Text;
	public Transform Loading;
	[SerializeField]
	public float currentAmount;
	[SerializeField]
	public float speed;
    public GameObject LoadingCanvas;

    public void Press()
    {
        LoadingCanvas.SetActive(true);
    }

	void Update()
	{
		if (currentAmount < 100)
		{
			currentAmount += speed * Time.deltaTime;
			Text.GetComponent <Text>().text = ((int)currentAmount).ToString() + "%";
			Loading.gameObject.SetActive (true);
		} else {
			Loading.gameObject.SetActive (false);
        }

		// fillAmount runs from 0 to 1; starting from 0 with speed 50, the bar fills in 2 s.
		LoadingBar.GetComponent<Image> ().fillAmount = currentAmount / 100;
	}
}
