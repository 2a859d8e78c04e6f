/*
 * Holds the scene name the loading screen loads next, shared through one lazily created instance.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    private static Global instance;
    public string loadName="Main";

    public static Global GetInstance()
    {
        if (ReferenceEquals(instance, null))
        {
            instance = new Global();
        }
        return instance;
    }
}
