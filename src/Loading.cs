/*
 * Shows a smoothed percentage while the scene named in Global loads in the background, and
 * switches to that scene only once the display reaches 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public Slider m_Slider;
    public Text m_Text;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        int displayProgress = 0;
        int toProgress=0;
        //异步加载
        AsyncOperation sceneAsyn = SceneManager.LoadSceneAsync(Global.GetInstance().loadName);//场景跳转，执行跳转 并不会挂起
        // While activation is held back, Unity's progress stops at 0.9. That is why the loop below
        // waits on 0.9 rather than 1.
        sceneAsyn.allowSceneActivation = false;//禁止加载场景并不会进入下一个场景，读取比实际快

        //异步加载需要用while进行加载，因为读取场景需要一段时间
        while (sceneAsyn.progress < 0.9f)
        {
            toProgress = (int)(sceneAsyn.progress * 100);
            // The display climbs one percent per frame toward the real progress. For example, a
            // progress of 0.45 gives a target of 45, reached over 45 frames.
            while (displayProgress < toProgress)
            {
                displayProgress++;
                
                
                SetLoadingPercentage(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }
        // Finishes counting to 100 before allowing activation, so the bar always reaches full.
        toProgress = 100;
        while (displayProgress < toProgress)
        {
            displayProgress++;
            
            SetLoadingPercentage(displayProgress);
            yield return new WaitForEndOfFrame();
        }
        sceneAsyn.allowSceneActivation = true; 
    }
    //设置进度值
    public void SetLoadingPercentage(int DisplayProgress)
    {
        // Converts a whole percentage into the slider's 0 to 1 range; for example, 37 becomes
        // 0.37.
        m_Slider.value = DisplayProgress * 0.01f;
        m_Text.text = DisplayProgress.ToString()+"%";
    }
}
