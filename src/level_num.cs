/*
 * Builds the level-select grid and records which level the player picked. On Start every button in
 * levels is numbered from 1 upward, then the first N become clickable, where N is the saved
 * "Unlock Level" count. Each set_CurrentLevel method writes one fixed number to the "Current
 * Level" key, which PlayerPrefs keeps across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;


public class level_num : MonoBehaviour
{
    
    /// <summary>
    /// Level buttons in display order; index i is labelled i+1 and becomes clickable when i is
    /// below the saved unlock count.
    /// </summary>
    public GameObject [] levels;
    
    public void Start()
    {
        level_unlock();
    }

    public void level_unlock()
    {
        for(int i=0;i<levels.Length;i++)
        {
            // The label is the Text on child 0, so every entry needs one there; string.Empty+(i+1)
            // turns the 1-based number into a string, so index 0 shows "1".
            levels[i].transform.GetChild(0).GetComponent<Text>().text=string.Empty+(i+1);

        }
        print("Total Level Unlocked="+PlayerPrefs.GetInt("Unlock Level"));
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run no button is enabled
        // here; with a saved 3, indices 0 to 2 become clickable. Buttons above the count are not
        // disabled by this loop and keep the state the scene gave them.
        for(int i=0;i<PlayerPrefs.GetInt("Unlock Level");i++)
        {
            

           levels[i].GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Saves 1 as the chosen level; the print reads the key back so the log shows the value
    /// actually stored.
    /// </summary>
    public void set_CurrentLevel_1()
    {
        PlayerPrefs.SetInt("Current Level",1);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_2()
    {
        PlayerPrefs.SetInt("Current Level",2);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_3()
    {
        PlayerPrefs.SetInt("Current Level",3);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_4()
    {
        PlayerPrefs.SetInt("Current Level",4);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_5()
    {
        PlayerPrefs.SetInt("Current Level",5);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }

    public void set_CurrentLevel_6()
    {
        PlayerPrefs.SetInt("Current Level",6);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_7()
    {
        PlayerPrefs.SetInt("Current Level",7);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_8()
    {
        PlayerPrefs.SetInt("Current Level",8);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_9()
    {
        PlayerPrefs.SetInt("Current Level",9);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_10()
    {
        PlayerPrefs.SetInt("Current Level",10);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }

    public void set_CurrentLevel_11()
    {
        PlayerPrefs.SetInt("Current Level",11);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_12()
    {
        PlayerPrefs.SetInt("Current Level",12);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_13()
    {
        PlayerPrefs.SetInt("Current Level",13);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_14()
    {
        PlayerPrefs.SetInt("Current Level",14);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_15()
    {
        PlayerPrefs.SetInt("Current Level",15);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }

    public void set_CurrentLevel_16()
    {
        PlayerPrefs.SetInt("Current Level",16);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_17()
    {
        PlayerPrefs.SetInt("Current Level",17);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_18()
    {
        PlayerPrefs.SetInt("Current Level",18);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    public void set_CurrentLevel_19()
    {
        PlayerPrefs.SetInt("Current Level",19);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }
    /// <summary>
    /// Every setter differs only in the constant it saves, and 20 is the highest value any of them
    /// writes.
    /// </summary>
    public void set_CurrentLevel_20()
    {
        PlayerPrefs.SetInt("Current Level",20);
       print("CurrentLevel="+PlayerPrefs.GetInt("Current Level"));
    }







}
