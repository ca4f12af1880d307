using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the levels: the menu is scene 0 and level N is scene N.
/// </summary>
public class gamePlayController : MonoBehaviour {
	public static gamePlayController instance;
	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	public void levelFinish () {
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
	}

	public void PlayerDied () {
		// The level starts over.
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}
}
