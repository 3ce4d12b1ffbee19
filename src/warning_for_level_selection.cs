/*
 * While Escape is down, shows a confirmation panel over the level-select screen and hides every
 * object in main. Cancel restores them; Exit loads the scene named "Main Menu", which must be in
 * the build settings.
 */
using UnityEngine;

public class warning_for_level_selection : MonoBehaviour
{
 public GameObject warning_panel;
    public GameObject[] main;
    void Update()
    {
        if(Input.GetKey(KeyCode.Escape))
        {
            warning_panel.SetActive(true);
            for(int i=0;i<main.Length;i++)
            {
                main[i].SetActive(false);
            }
        }
    }

    public void level_selection_Cancel()
    {
        warning_panel.SetActive(false);
        for(int i=0;i<main.Length;i++)
        {
            main[i].SetActive(true);
        }
        print("cancel");
    }
    public void level_selection_Exit()
    {
        Application.LoadLevel("Main Menu");
    }
}
