/*
 * When enabled, shows the text box with a message chosen by the language dropdown. It then resets
 * the chests, clearing their spawn lists and hiding their collectables.
 */
using UnityEngine;
using UnityEngine.UI;

public class RNGWrongChoice : MonoBehaviour
{

    public GameObject textBox;
    public Dropdown language;
    public RNGBoxes rng;

    private void OnEnable()
    {
        textBox.SetActive(true);

        // Dropdown index 0 picks the Italian text, and any other index shows English.
        if(language.value == 0)
        {
            textBox.GetComponentInChildren<Text>().text = "Scelta sbagliata. Esci dalla stanza e ritenta...";
            
        }
        else
        {
            textBox.GetComponentInChildren<Text>().text = "Wrong Choice. Get out of this room and try again...";
        }

        rng.ClearBoxes();
        rng.DeactivateCollectable();
    }
}
