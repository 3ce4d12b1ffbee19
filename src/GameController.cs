using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Index into UI by position: 0 and 1 hold Buttons, 2 the price Text, 3 the coin Text, 4 to 6
	/// elements shown only for an unbought car, 7 the message Text.
	/// </summary>
	public GameObject[] cars;
	public GameObject[] UI;
	/// <summary>
	/// Index of the car currently shown, starting at 0; Next_btn and Prev_btn change it by one.
	/// </summary>
	int count;
	public Transform[] cam;
	public int coins;
	public AudioSource btn_on;
	public AudioSource btn_off;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.GetInt("Sound");
        // Runs on every scene start, so the selection always opens on vehicle 0.
        PlayerPrefs.SetString("Purchased","No");
        PlayerPrefs.SetInt("Vehicle Number",0);
        UI[3].GetComponent<Text>().text = ""+PlayerPrefs.GetInt("COINS");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void check_LockIcon()
    {

    	#region Car One

    	// Only car index 1 has a purchase path, so calling this while another car is shown does
    	// nothing.
    	if(count == 1)
    	{
    		if(PlayerPrefs.GetString("CarOnePurchased") =="Yes")
    		{
  			  	UI[7].SetActive(true);
      			UI[7].GetComponent<Text>().text = "You have already puchased this car";
    		}
    		else if(PlayerPrefs.GetInt("COINS") >1999)
    		{
    			PlayerPrefs.SetInt("COINS",PlayerPrefs.GetInt("COINS")-2000);
    			// Hiding these elements marks the car as owned, matching what Next_btn shows when
    			// it returns to this car.
    			UI[4].SetActive(false);
        		UI[5].SetActive(false);
        		UI[6].SetActive(false);
    			PlayerPrefs.SetString("CarOnePurchased","Yes");
    			PlayerPrefs.SetInt("SetOne",PlayerPrefs.GetInt("SetOne")+1);
    			// Refreshes the coin label, since the deduction is written only to PlayerPrefs.
    			coins_update();
    		}
    		else
    		{
      			UI[7].SetActive(true);
      			UI[7].GetComponent<Text>().text = "You have insufficient coins";
    		}
    	}

    	#endregion
    }

    public void Next_btn()
    {
    	count++;
    	print(count);
    	btn_on.Play();

    	// The block runs only on the step from 0 to 1, and only when cars holds at least two
    	// entries.
    	if(count == 1 && count < cars.Length)
    	{
    		PlayerPrefs.SetInt("Vehicle Number",1);
    		Camera.main.gameObject.GetComponent<Flying_Camera>().setMount(cam[1].transform);
    		UI[0].GetComponent<Button>().interactable = true;
    		UI[1].GetComponent<Button>().interactable = false;
    		UI[2].GetComponent<Text>().text = "2000";

    		// Vehicle Number was just set to 1, so this only depends on whether car one was
    		// bought.
    		if(PlayerPrefs.GetInt("Vehicle Number") == 1 && PlayerPrefs.GetString("CarOnePurchased") == "Yes")
    		{
    			UI[4].SetActive(false);
    			UI[5].SetActive(false);
    			UI[6].SetActive(false);
    		}
    		else
    		{
    			UI[4].SetActive(true);
    			UI[5].SetActive(true);
    			UI[6].SetActive(true);
    		}
    		UI[7].SetActive(false);
    	}
    }

    public void Prev_btn()
    {
    	count--;
    	print(count);
    	btn_off.Play();

    	// Only the step back to index 0 refreshes the view; index 0 is always shown as free with
    	// no purchase elements.
    	if(count == 0 && count < cars.Length)
    	{
    		PlayerPrefs.SetInt("Vehicle Number",0);
    		Camera.main.gameObject.GetComponent<Flying_Camera>().setMount(cam[0].transform);
    		UI[0].GetComponent<Button>().interactable = false;
    		UI[1].GetComponent<Button>().interactable = true;
    		UI[2].GetComponent<Text>().text = "FREE";

    		UI[4].SetActive(false);
			UI[5].SetActive(false);
			UI[6].SetActive(false);
			UI[7].SetActive(false);
    	}
    }

    public void coins_update()
    {
    	UI[3].GetComponent<Text>().text = ""+PlayerPrefs.GetInt("COINS");
    }
}
