/*
 * Applies the saved sound setting at scene start and lets two buttons toggle it. "Sound" holds 0
 * for on and 1 for off, and a missing key reads as 0, so sound starts on. Each toggle pauses or
 * resumes all audio through AudioListener, swaps which button is visible and saves the new value.
 */
using UnityEngine;

public class sound_controll : MonoBehaviour
{
    public GameObject sound;
    public GameObject soundon_btn;
    public GameObject soundoff_btn;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("Sound")==0)
        {

             sound_on();
           
        }
        else
        {
            sound_off();
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void sound_on()
    {
        AudioListener.pause = false;
        soundon_btn.SetActive(true);
        soundoff_btn.SetActive(false);
        PlayerPrefs.SetInt("Sound",0);
    }

    public void sound_off()
    {
        AudioListener.pause = true;
        soundon_btn.SetActive(false);
        soundoff_btn.SetActive(true);
        PlayerPrefs.SetInt("Sound",1);
    }
}
