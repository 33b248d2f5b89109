/*
 * Runs in the loading scene. Start finds SceneTransitionWithLoading on the GameManagers object and
 * keeps a reference to its recorded flags. It then starts a coroutine that loads build index 1
 * asynchronously and moves a slider by the load progress each frame until progress reaches 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoading : MonoBehaviour
{

    private List<bool> sceneToLoadBools;
    private SceneTransitionWithLoading st;
    [SerializeField]
    private Slider _loadBarSlider;
    // Start is called before the first frame update
    void Start()
    {
        st = GameObject.FindGameObjectWithTag("GameManagers").GetComponent<SceneTransitionWithLoading>();
        sceneToLoadBools = st.allBools;
        StartCoroutine(LoadAsyncOperation());

    }

    public IEnumerator LoadAsyncOperation()
    {
        AsyncOperation gameLevel = SceneManager.LoadSceneAsync(1);
        while(gameLevel.progress < 1)
        {
            Debug.Log("Loading Scene");
            _loadBarSlider.value = gameLevel.progress;
            yield return new WaitForEndOfFrame();
        }
        Debug.Log("Scene Loaded");
    }
}
