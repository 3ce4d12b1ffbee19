/*
 * Sets up default saved progress on the first launch and then moves between scenes. Start checks
 * the "_isLoginOnce" flag in PlayerPrefs: if it is not "True", the flag is set and the progress,
 * coin, vehicle and settings keys get default values; otherwise the flag is only logged. Each
 * public navigation method asks the bl_SceneLoader to load a named scene and plays a button sound,
 * and reset writes the same defaults again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
   
    public bl_SceneLoader loader;
    public AudioSource btn_on;
    public AudioSource btn_off;
    // Start is called before the first frame update
    void Start()
    {
        // GetString returns an empty string for a missing key, so a fresh install takes the first
        // branch.
        string first_login = PlayerPrefs.GetString("_isLoginOnce");
        if (first_login != "True")
        {
            PlayerPrefs.SetString("_isLoginOnce", "True");

            // Defaults: zero coins and score, level 1 both unlocked and current, vehicle 0
            // selected, and all three other cars marked "No".
            PlayerPrefs.SetInt("COINS", 0);
            PlayerPrefs.SetInt("Unlock Level",1);
            PlayerPrefs.SetInt("Current Level", 1);

            PlayerPrefs.SetInt("Tutorials", 1);
            PlayerPrefs.SetInt("SCORE", 0);
            PlayerPrefs.SetInt("Vehicle Number", 0);
            PlayerPrefs.SetString("CarOnePurchased", "No");
            PlayerPrefs.SetString("CarTwoPurchased", "No");
            PlayerPrefs.SetString("CarThreePurchased", "No");
            PlayerPrefs.SetInt("SetInt", 0);
            PlayerPrefs.SetInt("SetOne", 0);
            PlayerPrefs.SetInt("Control", 1);
            PlayerPrefs.SetInt("Sound", 0);

        }
        else if (first_login == "True")
        {
            print( " isLoginOnce "+ first_login);

        }

        

    }


   
    public void Go_vehicle_selection()
    {

        loader.LoadLevel("Vehicle Selection");
        btn_on.Play();
    }

    public void More_Games()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
        btn_on.Play();
    }

    public void Go_main_menu()
    {

        // Only this method plays btn_off; the other navigation methods play btn_on.
        loader.LoadLevel("Main Menu");
        btn_off.Play();

    }

    public void Go_level_selection()
    {


        loader.LoadLevel("Level Selection");
        btn_on.Play();



    }

    public void Go_level()
    {


        loader.LoadLevel("level");
        btn_on.Play();



    }
    public void reset()
    {
        btn_on.Play();

        // "_isLoginOnce" stays "True", so Start will not write these values again on the next
        // launch.
        PlayerPrefs.SetInt("COINS", 0);
        PlayerPrefs.SetInt("Unlock Level", 1);
        PlayerPrefs.SetInt("Current Level", 1);

        PlayerPrefs.SetInt("Tutorials", 1);
        PlayerPrefs.SetInt("SCORE", 0);
        PlayerPrefs.SetInt("Vehicle Number", 0);
        PlayerPrefs.SetString("CarOnePurchased", "No");
        PlayerPrefs.SetString("CarTwoPurchased", "No");
        PlayerPrefs.SetString("CarThreePurchased", "No");
        PlayerPrefs.SetInt("SetInt", 0);
        PlayerPrefs.SetInt("SetOne", 0);
        PlayerPrefs.SetInt("Control", 1);
        PlayerPrefs.SetInt("Sound", 0);
        print("Reset_btn_Pressed");
    }

}
