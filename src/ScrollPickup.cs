/*
 * Shows one of nine numbered messages when the Player touches this spinning pickup, then hides it
 * after a reading delay. On entry, the dropdown picks the language: 0 gives Italian and any other
 * value gives English. nScroll picks the message, the text is shown, and the pickup moves to the
 * world origin. Update counts time only while the text is visible, and hides both text and hint
 * once timeToRead is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollPickup : MonoBehaviour
{
    /// <summary>
    /// Picks the message. Values outside 1 to 9 match no case and leave the previous text in place.
    /// </summary>
    public int nScroll;
    /// <summary>
    /// Seconds the text stays visible. With the default of 3, it hides on the first frame the timer
    /// reaches 3.
    /// </summary>
    public float timeToRead = 3f;
    public GameObject textHint;
    public    Dropdown language;
    private Text scrollText;

    /// <summary>
    /// Seconds the message has been on screen, as counted by this instance; it is reset to 0
    /// whenever the text object is inactive.
    /// </summary>
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        // The path is hint, then its first child, then that child's second child; every message
        // from this pickup reuses this Text.
        scrollText = textHint.transform.GetChild(0).GetChild(1).GetComponent<Text>();
        // Writes nScroll into a Slider found under the text object.
        scrollText.GetComponentInChildren<Slider>().value = nScroll;
    }

    // Update is called once per frame
    void Update()
    {
        // The spin is per second, so it runs at the same speed at any frame rate.
        transform.Rotate(new Vector3(0, -150, 0) * Time.deltaTime);

        // activeSelf ignores parent state, so the timer runs whenever this text object itself is
        // enabled.
        if(scrollText.gameObject.activeSelf){
            timer += Time.deltaTime;
        } else{
            timer = 0;
        }
        
        // Hiding the text here makes the next frame's check reset the timer to 0.
        if(timer >= timeToRead){
            
            scrollText.gameObject.SetActive(false);
            textHint.SetActive(false);
        }

    }

    private void OnTriggerEnter(Collider other){

        if(other.CompareTag("Player")){
            textHint.SetActive(true);
                // The language is read at pickup time, so a later change in the dropdown does not
                // retranslate a message already on screen.
                if(language.value == 0){
                    switch(nScroll){
                        
                        case 1:
                        scrollText.text = "Di cosa hai paura?";
                        break;
                        case 2:
                        scrollText.text = "Se ti perdi nel buio potresti smarrire te stesso";
                        break;
                        case 3:
                        scrollText.text = "Affronta le tue paure";
                        break;
                        case 4:
                        scrollText.text =  "La perseveranza è un dono che non hanno in molti, ti porterà lontano";
                        break;
                        case 5:
                        scrollText.text = "La curiosità può darti guai, ma se non rischi qualche volta non vivrai";
                        break;
                        case 6:
                        scrollText.text = "Il potere non si ottiene dalla sottomissione del prossimo ma dal pieno controllo di se stessi";
                        break;
                        case 7:
                        scrollText.text = "Perchè pensi che privare qualcuno di qualcosa ti renda migliore degli altri? Non avere paura, non farti nemici mentali. Il vero nemico sei tu, perdonati";
                        break;
                        
                        case 8:
                        scrollText.text = "Anche quando molti eventi ti vanno contro, non buttarti giù";
                        break;
                        case 9:
                        scrollText.text = "Anche le situazioni più ardue possono essere superate con l'astuzia";
                        break;
                    
                   }


                } else {
                    switch(nScroll){
                        
                        case 1:
                        scrollText.text = "What are you afraid of?";
                        break;
                        case 2:
                        scrollText.text = "If you get lost in darkness you may lose yourself";
                        break;
                        case 3:
                        scrollText.text = "Confront your fears";
                        break;
                        case 4:
                        scrollText.text =  "Perseverance is a gift that only few have, it'll take you far";
                        break;
                        case 5:
                        scrollText.text = "Curiosity may bring you trouble, but if you don't risk sometimes you won't live";
                        break;
                        case 6:
                        scrollText.text = "Power isn't achieved from the submission of others, but from the control of ourselves";
                        break;
                        case 7:
                        scrollText.text = "Why do you think depriving someone of something makes you better than others? No more fear, no more mental enemies. Your true enemy is yourself, forgive him.";
                        break;
                        
                        case 8:
                        scrollText.text = "Even when a lot of events go against you, don't put yourself down";
                        break;
                        case 9:
                        scrollText.text = "Even the most difficult situations can be overcome with guile";
                        break;
                    
                   }
                }
                scrollText.gameObject.SetActive(true);
                // The pickup is moved to the world origin rather than destroyed, so this component
                // keeps running and its timer can still hide the text.
                transform.position = new Vector3(0,0,0);
        }
    }
}
