/*
 * Holding Escape shows the quit confirmation panel and hides every object in main, repeated each
 * frame while the key is down. Cancel reverses this, and Exit calls Application.Quit.
 */
using UnityEngine;

public class warning : MonoBehaviour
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

    public void main_menu_Cancel()
    {
        warning_panel.SetActive(false);
        for(int i=0;i<main.Length;i++)
        {
            main[i].SetActive(true);
        }
        print("cancel");
    }
    public void main_menu_Exit()
    {
        Application.Quit();
        print("exit");
    }
    
}
