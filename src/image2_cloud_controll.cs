using UnityEngine.UI;
using UnityEngine;


public class image2_cloud_controll : MonoBehaviour
{
    public float Speed = 0.2f;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        Vector2 P = transform.localPosition;


         P.x = P.x - Speed * Time.deltaTime;
            

        

        if (P.x < -1076)
        {
            // Loops over 2 × 1076, e.g. -1078 becomes 1074.
            P.x = P.x + 2152;
        }

        transform.localPosition = P;
    }

}
