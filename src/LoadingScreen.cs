/*
 * Loads a scene asynchronously behind a progress slider. Awake stores this instance in a static
 * field. CallScene stores the name and starts SceneRoutine, which shows the loading panel, starts
 * the load with activation held back and updates the slider until the scene is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{
    public AsyncOperation OA;
    public string scenetoLoad;
    public Slider slider;
    public static LoadingScreen script;
    public GameObject parent;
    private void Awake()
    {
        script = this;   
    }
    void Start()
    {
        slider.value = 0;
        slider.maxValue = 100;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator SceneRoutine()
    {
        parent.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        OA = SceneManager.LoadSceneAsync(scenetoLoad);

        // While activation is held back, Unity stops progress at 0.9. Activation is therefore
        // allowed at that point, which lets isDone become true.
        OA.allowSceneActivation = false;

        while (!OA.isDone)
        {
            Debug.Log(OA.progress);
            yield return new WaitForSeconds(0.3f);
            // Progress from 0 to 0.9 maps to slider values 0 to 90.
            slider.value = OA.progress * 100;
            if (OA.progress >= 0.9f)
            {
                OA.allowSceneActivation = true;
            }
       }
        OA.allowSceneActivation = true;
    }
    public void CallScene(string scene)
    {
        scenetoLoad = scene;
        StartCoroutine(SceneRoutine());
    }
}
