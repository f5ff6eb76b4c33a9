using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Held rather than pressed, so the main menu reloads on every frame the button stays down.
		if (Input.GetButton ("Menu")) {
			MainMenuBtn ();
		}
	}

	public void LoadLevel(string LevelName){
		SceneManager.LoadScene (LevelName);
	}

	public void MuteVocals(){
		AudioListener.volume = 0;
	}
	
	public void UnMuteVocals(){
		AudioListener.volume = 1;
	}

	public void MainMenuBtn(){
		SceneManager.LoadScene ("MainMenu");
	}

	public void QuitGame(){
		Application.Quit ();
	}
}
