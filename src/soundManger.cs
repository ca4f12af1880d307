/*
 * Holds the game's audio clips, set in the Inspector, and shares them through the static instance;
 * springScript, for example, reads its spring clip from here.
 */
using UnityEngine;

public class soundManger : MonoBehaviour {
	public static soundManger instance;
	public AudioClip playerKill, enemyKill,movingEnemykill;
	public AudioClip starCollect,starAllCollect;
	public AudioClip keyCollect;
	public AudioClip lifeCollect;
	public AudioClip checkPoint;
	public AudioClip LevelWin;
	public AudioClip LevelLose;
	public AudioClip playerJump;
	public AudioClip fallDown;
	public AudioClip door;
	public AudioClip medal;
	public AudioClip switchon;
	public AudioClip cannon;
	public AudioClip missie;
	public AudioClip arrow;
	public AudioClip barrelExplosition;
	public AudioClip ballonpop;
	public AudioClip spring;
	void Awake () {
		// control the singleton instanse
		if (instance==null) {
			instance = this;
		}
	}

	void Update () {
		
	}
}
