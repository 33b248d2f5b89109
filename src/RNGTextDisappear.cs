/*
 * Hides its parent after three seconds of being active, then resets the timer so each later
 * showing also lasts three seconds.
 */
using UnityEngine;

public class RNGTextDisappear : MonoBehaviour
{

    private float timer;

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        
        if(timer >= 3.0f)
        {
            timer = 0.0f;
            transform.parent.gameObject.SetActive(false);
        }
    }
}
