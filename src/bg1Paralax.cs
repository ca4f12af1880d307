/*
 * Scrolls a background made of this object's children: the group follows the camera's horizontal
 * movement at 1/paralaxSpeed of its rate, and when the camera nears an edge the layer at the
 * opposite end is moved there, with leftIndex and rightIndex tracking the current ends.
 */
using UnityEngine;

public class bg1Paralax : MonoBehaviour
{
    public float backgroundSize;
    public float paralaxSpeed;

    private Transform camTransform;
    private Transform[] layers;
    private int leftIndex;
    private int rightIndex;
    private Vector3 previousCamPos;

    private float viewZone = 10;

    private void Awake()
    {
        camTransform = Camera.main.transform;
        previousCamPos = Camera.main.transform.position;
        layers = new Transform[transform.childCount];
    }

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            layers[i] = transform.GetChild(i);
        }
        leftIndex = 0;
        rightIndex = layers.Length - 1;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Vector3 paraMove = Camera.main.transform.position - previousCamPos;

        paraMove.y = 0;
        paraMove.z = 0;

       

        // With paralaxSpeed 4, a camera step of 2 units moves the group 0.5.
        transform.position += paraMove / paralaxSpeed;



        previousCamPos = Camera.main.transform.position;

        if (camTransform.position.x < layers[leftIndex].transform.position.x + viewZone)
        {
            scrollLeft();
           
        }
        if (camTransform.position.x > layers[rightIndex].transform.position.x - viewZone)
        {
            scrollRight();
           
        }
       
    }

    private void scrollLeft()
    {
        // Multiplying Vector3.right zeroes y and z. With three layers and ends 0 and 2, layer 2
        // moves backgroundSize left of layer 0, and the ends become 2 and 1.
        layers[rightIndex].position = Vector3.right * (layers[leftIndex].position.x - backgroundSize);
        leftIndex = rightIndex;
        rightIndex--;
        if (rightIndex < 0)
        {
            rightIndex = layers.Length - 1;
        }
    }

    private void scrollRight()
    {
        layers[leftIndex].position = Vector3.right * (layers[rightIndex].position.x + backgroundSize);
        rightIndex = leftIndex;
        leftIndex++;
        // leftIndex wraps to 0 past the last child.
        if (leftIndex == layers.Length)
        {
            leftIndex = 0;
        }
    }
}
