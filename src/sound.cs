using UnityEngine;

public class sound : MonoBehaviour
{
    public GameObject sound_container;
    // Start is called before the first frame update
    void Start()
    {
        // A "Sound" value of 0, or no saved value, keeps sound on. Any other value disables this
        // AudioSource.
        if(PlayerPrefs.GetInt("Sound")==0)
        {
            
        }
        else
        {
            sound_container.GetComponent<AudioSource>().enabled=false;
        }
        
    }

  
}
