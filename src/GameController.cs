using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the level's checkpoint, where playerScript starts when "Cp" is 1, and the level's number.
/// </summary>
public class GameController : MonoBehaviour {
	public static GameController instance;
	public Vector3 checkpoinPos;
	public int currentLevel;
	void Awake () {
		if (instance == null) {
			instance = this;
		}
		currentLevel = SceneManager.GetActiveScene ().buildIndex;
	}
}
