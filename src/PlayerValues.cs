/*
 * Tracks health, sanity and lantern oil and mirrors each change on its slider. Each frame, oil
 * drains while the oil bar's parent is active, low or empty oil drains sanity, negative sanity
 * deals damage, and zero health triggers game over. A shared invincibility timer limits damage to
 * one hit per two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerValues : MonoBehaviour
{

    public Slider healthSlider;
    public Slider sanitySlider;
    public Slider oilSlider;
    public GameOver go;

    private float invincibilityTimer = 2.0f;

    private float health = 10.0f;
    private float sanity = 7.0f;
    private float oil = 5.0f;

    public Light lanternLight;

    // Start is called before the first frame update
    void Start()
    {

        health = health * 2; //Il valore x2 perchè poi le healthbar devono essere larghe solo metà schermo

    }

    private void Update() 
    {
        // The timer can count down to slightly below zero, and TakeDmg and the sanity check both
        // treat any value at or below zero as vulnerable.
        if(invincibilityTimer > 0)
        invincibilityTimer -= Time.deltaTime;

        if(health <= 0)
        {
            go.GameOverTransiction();
        }


        //Riduco la sanity
        if(oil < 0.5 && oil > 0 && sanity > 0)
        {
            // With oil between 0 and 0.5, sanity falls 0.05 per second, and once oil is empty it
            // falls twice as fast.
            LoseSanity(0.05f * Time.deltaTime);
        }
        else if(oil <= 0 && sanity > 0)
        {
            LoseSanity(0.1f * Time.deltaTime);
        }

        //Uso la sanity negativa per sottrarre salute
        if(sanity < 0 && invincibilityTimer <= 0)
        {
            TakeDmg(1);
        }

        if(oilSlider.transform.parent.gameObject.activeSelf)
        {
            ConsumeOil(0.015f * Time.deltaTime); 
        }


        Debug.Log("" + health + " : " + sanity + " : " + oil + " : " + invincibilityTimer);

    }


    public void TakeDmg(int dmg)
    {
        // Hits arriving within two seconds of the last one are dropped. For example, sanity below
        // zero costs 1 health every 2 seconds rather than every frame.
        if(invincibilityTimer <= 0)
        {
        health -= dmg;
        healthSlider.value = health;

        invincibilityTimer = 2.0f;
        }
    }

    private void LoseSanity(float insanity)
    {
        sanity -= insanity;
        sanitySlider.value = sanity;

        lanternLight.range = 1.0f;

    }

    private void ConsumeOil(float oilConsumed)
    {
        oil -= oilConsumed;
        oilSlider.value = oil;

    }


    public void setHealth(float h)
    {
        health = h;
    }
    public void setSanity(float s)
    {
        sanity = s;
    }
    public void setOil(float o)
    {
        oil = o;
    }


    public float getHealth()
    {
        return health;
    }
    public float getSanity()
    {
        return sanity;
    }
    public float getOil()
    {
        return oil;
    }
    
}
