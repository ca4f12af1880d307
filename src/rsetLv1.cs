using UnityEngine;

public class rsetLv1 : MonoBehaviour
{
    public GameObject box;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ResetPosition()
    {
        // Only level 1 moves the box back; other levels leave it where it is.
        switch (GameController.instance.currentLevel)
        {
            case 1:
                box.transform.position = new Vector3(106.01f, -4.6f, 0);
                break;
            case 2:
                break;
        }
    }
}
