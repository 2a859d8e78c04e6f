using UnityEngine.UI;
using UnityEngine;

public class image1_cloud_controll : MonoBehaviour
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
        

            // Drifts left by Speed units per second of scaled time.
            P.x = P.x - Speed * Time.deltaTime;
            

        

        if (P.x < -1068)
        {
            // Jumps right by 2 × 1068 so the cloud loops, e.g. -1070 becomes 1066.
            P.x = P.x + 2136;
        }


        transform.localPosition = P;
    }

}
