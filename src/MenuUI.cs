/*
 * Menu actions: public methods load a named scene or MainMenu, set global audio volume to zero or
 * one, or quit; the Menu button also returns to MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown ("Menu")) {
			MainMenuBtn ();
		}
	}

	public void LoadLevel(string LevelName){
		SceneManager.LoadScene (LevelName);
	}

	public void MuteVocals(){
		// AudioListener.volume is global, so this silences every sound.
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
