using UnityEngine;

public class waterLevelhighScript : MonoBehaviour
{
    /// <summary>
    /// Static flag shared by every instance; while it is true the water keeps rising. Each level
    /// starts with it cleared.
    /// </summary>
    public static bool waterUp;

    void Start()
    {
        waterUp = false;
    }

    void Update()
    {
        if (waterUp)
        {
            WaterLvlUp();
            
        }
    }

    public void WaterLvlUp()
    {
        // Moves 1.5 units per second toward (302, -3.2) and stops there without overshooting.
        gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, new Vector2(302f, -3.2f), 1.5f * Time.deltaTime);
    }
}
