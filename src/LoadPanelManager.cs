/*
 * Drives the loading screen. Init finds the UI pieces and shows a random tip, LoadScene loads a
 * scene asynchronously while easing a progress value toward Unity's reported progress, and
 * FixedUpdate spins two images and prints the percentage. SetProgress turns isOK on at full
 * progress, which stops the spinning. LoadScene is a coroutine, so it must be started with
 * StartCoroutine after Init has found the UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections;

public class LoadPanelManager : MonoBehaviour
{
    public Slider ToLoad;
    AsyncOperation asyn;
    public float NowP;
    bool isOK;
    public Text currentSlider;
    public float targetProgress = 0;
    public float currentProgress = 0;
    public float text;
    public int m=7;
    public void Init()
    {
        currentSlider = transform.Find("Bg/Text").GetComponent<Text>();
        ToLoad = transform.Find("Bg/Slider").GetComponent<Slider>();
        ObjBg = ToLoad.transform.Find("Bg").gameObject;
        ObjFg = ToLoad.transform.Find("Fg").gameObject;
        // 初始化
        ToLoad.value = 0;
        NowP = 0;
        isOK = false;
        MapShow();
    }
    private void MapShow()
    {
        // The int overload excludes 308, so the tip comes from language rows 296 to 307.
        int i = UnityEngine.Random.Range(296, 308);
        transform.Find("Bg/MapShow").GetComponent<Text>().text = DataManager._Instance.language[i].StrShow;
    }
    GameObject ObjBg;
    GameObject ObjFg;
    private void FixedUpdate()
    {
        if (!isOK)
        {
            // The two images turn m degrees per physics step in opposite directions until progress
            // reaches 1.
            ObjBg.transform.Rotate(0, 0, (float)m);
            ObjFg.transform.Rotate(0, 0, (float)-m);
        }
        if (currentProgress > 1.0f)
        {
            text = 1;
        }
        else
        {
            text = currentProgress;
        }
        // Progress is capped at 1 and then shown minus one point, so a finished load reads 99% and
        // a load at 0 reads -1%.
        currentSlider.text = (text * 100 - 1).ToString("f0") + "%";
    }
    public IEnumerator LoadScene(string name)
    {
        currentProgress = 0;
        targetProgress = 0;
        asyn = SceneManager.LoadSceneAsync(name);

        // With activation held back, AsyncOperation.progress stops at 0.9. The loop below
        // therefore waits for 0.9, and the scene switches only when activation is allowed.
        asyn.allowSceneActivation = false;

        while (currentProgress < 0.9f)
        {

            targetProgress = asyn.progress;
            // The shown value climbs 0.02 per frame toward the reported progress, so the bar never
            // jumps even when loading finishes quickly.
            while (currentProgress < targetProgress)
            {
                // 进度条显示值
                currentProgress += 0.02f;
                SetProgress(currentProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }
        // After the load reaches 0.9, the bar is animated the rest of the way to 1 before the
        // scene is allowed to switch in.
        targetProgress = 1f;
        while (currentProgress < targetProgress)
        {
            currentProgress += 0.02f;
            SetProgress(currentProgress);
            yield return new WaitForEndOfFrame();
        }
        asyn.allowSceneActivation = true;
        yield return new WaitForEndOfFrame();
    }
    public void SetProgress(float progress)
    {
        NowP = Mathf.Clamp(progress, 0, 1);
        if (NowP == 1)
        {
            isOK = true;
        }
    }
}
