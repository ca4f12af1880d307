/*
 * Scene loader whose public methods can be wired to UI events. Each method mN loads the scene with
 * build index N+1, so m0 loads 1, m10 loads 11 and m29 loads 30. No method here loads index 0.
 * Because loading goes by build index, reordering the scenes in the build settings changes what
 * each method opens.
 */
using UnityEngine;

public class testmission : MonoBehaviour {

	void Start () {
		
	}
	void Update () {
		
	}

	public void m0(){
		// LoadScene with only an index uses single mode, so it replaces the current scene rather
		// than adding to it.
		UnityEngine.SceneManagement.SceneManager.LoadScene(1);
	}
	public void m1(){
			UnityEngine.SceneManagement.SceneManager.LoadScene(2);
	}
	public void m2(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(3);
	}
	public void m3(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(4);
	}
	public void m4(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(5);
	}
	public void m5(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(6);
	}
	public void m6(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(7);
	}
	public void m7(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(8);
	}
	public void m8(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(9);
	}
	public void m9(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(10);
	}
	/// <summary>
	/// The offset stays one throughout, so this m10 opens scene 11.
	/// </summary>
	public void m10(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(11);
	}
	public void m11(){
	UnityEngine.SceneManagement.SceneManager.LoadScene(12);
	}
	public void m12(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(13);
	}
	public void m13(){
			UnityEngine.SceneManagement.SceneManager.LoadScene(14);
	}
	public void m14(){
			UnityEngine.SceneManagement.SceneManager.LoadScene(15);
	}
	public void m15(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(16);
	}
	public void m16(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(17);
	}
	public void m17(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(18);
	}
	public void m18(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(19);
	}
	public void m19(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(20);
	}
	public void m20(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(21);
	}
	public void m21(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(22);
	}
	public void m22(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(23);
	}
	public void m23(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(24);
	}
	public void m24(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(25);
	}
	public void m25(){
	UnityEngine.SceneManagement.SceneManager.LoadScene(26);
	}
	public void m26(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(27);
	}
	public void m27(){
			UnityEngine.SceneManagement.SceneManager.LoadScene(28);
	}
	public void m28(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(29);
	}
	public void m29(){
		// m29 is the highest method, and index 30 must exist in the build settings for this load
		// to succeed.
		UnityEngine.SceneManagement.SceneManager.LoadScene(30);
	}
}
