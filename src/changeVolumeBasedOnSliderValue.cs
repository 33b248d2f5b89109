/*
 * Keeps this object's AudioSource volume equal to a slider's value every frame, once SetSlider has
 * been given that slider, for example through SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChangeVolumeBasedOnSliderValue : MonoBehaviour
{
    private Slider s;

    // Update is called once per frame
    void Update()
    {
        if (s != null) {
            gameObject.GetComponent<AudioSource>().volume = s.value;
        }      
    }

    private void SetSlider(GameObject g)
    {
        s = g.GetComponent<Slider>();
        Debug.Log(s);

    }
}
