/*
 * Switches menu and pause texts between Italian (dropdown value 0) and English (value 1). Start
 * restores the last choice from a static field, which outlives scene loads, and applies it.
 * LanguageChange picks a label set by scene: build index 0 fills the main-menu texts, and any
 * other scene fills the pause, game-over and hint texts. It then relabels the dropdown's own
 * options in the chosen language and stores the value for the next scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguageManager : MonoBehaviour
{
    public Dropdown language;
    public Text bStartText;
    public Text bContinueText;
    public Text bOptionsText;
    public Text bExitText;
    public Text bBackText;
    public Text musicText;
    public Text LanguageText;
    // Da qui in poi per pausa

    public Text bResumeText;
    public Text bRetryText;
    public Text bGOExitText;
    public Text textHint;


    private List<string> italianDropOptions = new List<string>() { "Italiano", "Inglese" };
    private List<string> englishDropOptions = new List<string>() { "Italian", "English" };

    /// <summary>
    /// Static so the selection carries into the next scene's instance; it starts at 0, which is
    /// Italian.
    /// </summary>
    private static int mostRecentValue;
    // Start is called before the first frame update
    void Start()
    {
        language.value = mostRecentValue;
        LanguageChange();
    }
    public void LanguageChange()
    {
        // Each branch writes only its own set of fields, so a scene needs only the Text references
        // its branch uses.
        if(SceneManager.GetActiveScene().buildIndex == 0){
            switch (language.value)
        {
            case 0:
                bStartText.text = "Inizio";
                bContinueText.text = "Continua";
                bOptionsText.text = "Opzioni";
                bExitText.text = "Esci";
                bBackText.text = "Indietro";
                musicText.text = "Musica";
                LanguageText.text = "Lingua";
                break;
            case 1:
                bStartText.text = "Start";
                bContinueText.text = "Continue";
                bOptionsText.text = "Options";
                bExitText.text = "Exit";
                bBackText.text = "Back";
                musicText.text = "Music";
                LanguageText.text = "Language";
                break;
        }
        } else {
            switch (language.value)
        {
            case 0:
                bOptionsText.text = "Opzioni";
                bBackText.text = "Indietro";
                musicText.text = "Musica";
                LanguageText.text = "Lingua";
                bResumeText.text = "Riprendi";
                bExitText.text = "Esci";
                bRetryText.text = "Riprova";
                bGOExitText.text = "Esci";
                textHint.text = "Premi E per interagire";
                break;
            case 1:
                bOptionsText.text = "Options";
                bBackText.text = "Back";
                musicText.text = "Music";
                LanguageText.text = "Language";
                bResumeText.text = "Resume";
                bExitText.text = "Exit";
                bRetryText.text = "Retry";
                bGOExitText.text = "Exit";
                textHint.text = "Press E to interact";
                break;
        }
        }
        // Options are rebuilt after the texts. A value other than 0 or 1 matches no case, which
        // leaves both the labels and the options unchanged.
        ChangeDropdownOptionsLanguage();
        mostRecentValue = language.value;
    }

    public void ChangeDropdownOptionsLanguage()
    {
        if (language.value == 0){
            // Clearing and then adding keeps exactly two entries in the same order, so each index
            // keeps its meaning.
            language.options.Clear();
            language.AddOptions(italianDropOptions);
        }

        if (language.value == 1){
            language.options.Clear();
            language.AddOptions(englishDropOptions);
        }
    }
}
