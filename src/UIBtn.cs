/*
 * Start-menu button handlers that load the Loading1 scene, quit, or show and hide the start, rule
 * and about panels.
 */
using UnityEngine;

public class UIBtn : MonoBehaviour {

    public GameObject StartUI;

    public GameObject RuleUI;

    public GameObject AboutUI;

    // Use this for initialization
    void Start()
    {
        // The rule panel starts hidden. AboutUI is not touched here, so its state in the scene
        // decides whether it shows at first.
        RuleUI.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartBtn()
    {
        Application.LoadLevel("Loading1");
    }

    public void RuleBtn()
    {
        StartUI.SetActive(false);
        RuleUI.SetActive(true);

    }

    public void Return()
    {
        StartUI.SetActive(true);
        RuleUI.SetActive(false);
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void About()
    {
        AboutUI.SetActive(true);
             
    }

    public void FanHui()
    {
        AboutUI.SetActive(false);
        StartUI.SetActive(true);
    }



}
