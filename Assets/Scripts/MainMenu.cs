/*
 * Menu actions that either log and quit the application or load the "platformer" scene.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
	public virtual void QuitGame()
	{
		Debug.Log("Exit");
		// Quitting has no effect in the Unity editor, only in a built player.
		Application.Quit();
	}

	public virtual void StatGame()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("platformer");
	}
}
