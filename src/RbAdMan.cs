using UnityEngine;

public class RbAdMan : MonoBehaviour {
    public static RbAdMan Instance { set; get; }
	// Use this for initialization
	void Start () {
        // The last instance to start owns Instance and survives scene loads.
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ShowBanner()
    {
    }

    public void HideBanner()
    {
    }

    public void ShowVideo()
    {
    }
}
