/*
 * Go starts loading LoadingScene asynchronously, without waiting for it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnPress : MonoBehaviour
{
    public void Go()
    {
        SceneManager.LoadSceneAsync("LoadingScene");
    }
}
