/*
 * Scene-button handlers that reload Main, quit, return to StartUI, and toggle a pause panel.
 * Opening the panel sets Time.timeScale to 0 and swaps the sprite on the object named ChangeA;
 * closing it restores the scale and the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager : MonoBehaviour {

    public GameObject UIPlane;
    public Sprite ChangeAAA;

    public Sprite ChangeAAAAA;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    }

    public void ReStart()
    {
        Application.LoadLevel("Main");
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Return()

    {
        // Time.timeScale carries over across scene loads, so it is reset first or StartUI would
        // open frozen after a pause.
        Time.timeScale = 1f;
        Application.LoadLevel("StartUI");
    }

    public void ChangeA()
    {
        if(UIPlane.activeSelf==false)
        {
            Time.timeScale = 0f;
            UIPlane.SetActive(true);

            GameObject.Find("ChangeA").GetComponent<Image>().sprite = ChangeAAA;
        }

        else
        {
            Time.timeScale = 1f;
            UIPlane.SetActive(false);

            GameObject.Find("ChangeA").GetComponent<Image>().sprite = ChangeAAAAA;
        }
    }



}
