using UnityEngine;

public class EndUI : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Restart()
    {
        // Reloads the Main scene, starting the game from scratch.
        Application.LoadLevel("Main");
    }
    public void Exit()
    {
        // Quit has no effect inside the editor.
        Application.Quit();
    }
}
