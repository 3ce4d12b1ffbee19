/*
 * Builds a level from saved progress. Awake turns on the saved vehicle, and vehicle_index then
 * picks the transform that the rest of the class moves and points cameras at. Start finds the
 * camera, gameplay, input and vehicle components, reads "Current Level" and uses it to spawn that
 * level's props and place the vehicle. It then hands the level's time limit to the timer and
 * spawns one parking target for levels below 21. Every array lookup uses the level minus one, so
 * the saved level must be at least 1 and within the sizes of level_time, props and
 * parking_position.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class PLAYER_POSITION : MonoBehaviour
{
    SmoothFollowCSharp_ sfc;
    SmoothCameraOrbit sco;
    GamePlay _gp;
    VehicleStandardInput VSI;
    VehicleController VC;


    public GameObject t;
    timer timer_ob;

    public GameObject  parking;


    public Transform[] player;
    public Transform[] position;
    public Transform[] parking_position;



    public float[] level_time;
    int Currentlevel;
    public Text current_level;
    public GameObject parking_left;

    public GameObject[] props;
    int vehicle_index;
    void Awake()
    {
        // A car is chosen only if its number matches and its purchase flag is "Yes"; otherwise
        // vehicle_index keeps its prior value (0 by default), falling back to car 0.
        if (PlayerPrefs.GetInt("Vehicle Number") == 1 && PlayerPrefs.GetString("CarOnePurchased") == "Yes")
        {
            vehicle_index = 1;
        }
        else if (PlayerPrefs.GetInt("Vehicle Number") == 2 && PlayerPrefs.GetString("CarTwoPurchased") == "Yes")
        {
            vehicle_index = 2;
        }
        else if (PlayerPrefs.GetInt("Vehicle Number") == 3 && PlayerPrefs.GetString("CarThreePurchased") == "Yes")
        {
            vehicle_index = 3;
        }
        else if (PlayerPrefs.GetInt("Vehicle Number") == 0)
        {
            vehicle_index = 0;
        }
        // The values checked above allow vehicle_index from 0 to 3.
        player[vehicle_index].gameObject.SetActive(true);
    }

   

    void Start()
    {

        // FindObjectOfType skips inactive objects, so these lookups run after Awake has turned on
        // the chosen vehicle.
        sfc = (SmoothFollowCSharp_)FindObjectOfType(typeof(SmoothFollowCSharp_));
        sco = (SmoothCameraOrbit)FindObjectOfType(typeof(SmoothCameraOrbit));
        _gp = (GamePlay)FindObjectOfType(typeof(GamePlay));
        VSI = (VehicleStandardInput)FindObjectOfType(typeof(VehicleStandardInput));
        VC = (VehicleController)FindObjectOfType(typeof(VehicleController));
        timer_ob = t.GetComponent<timer>();

        Currentlevel = PlayerPrefs.GetInt("Current Level");
        print("current level=" + Currentlevel);
        current_level.text = "L : " + Currentlevel;
        // This runs only after Currentlevel has been read, because props_instantiate indexes props
        // by it.
        props_instantiate();

        // This comes after the lookups above, because Reset_player_position uses sfc, VC and _gp.
        Reset_player_position();

        sfc.target = player[vehicle_index].transform;
        sco.target = player[vehicle_index].transform.gameObject.GetComponent<Health_System>().orbit_camera_target.transform;


        // For example, level 3 reads level_time[2], and a saved level of 0 would read index -1 and
        // throw.
        timer_ob.data_receiving2(level_time[Currentlevel-1]);

        // At most one pass takes place: levels 1 to 20 spawn one parking car at
        // parking_position[level-1] and break, and any higher level breaks at once.
        for (int i = 0; i < parking_position.Length; i++)
        {



            if (Currentlevel < 21)
            {
                for (int j = 0; j < 1; j++)
                {

                    GameObject parking_cars = Instantiate(parking, parking_position[Currentlevel - 1].position, parking_position[Currentlevel - 1].rotation);

                    // The inner loop runs only once with j = 0, so the UI shows "1" and
                    // parkingleft receives 1.
                    _gp.UI[7].transform.GetChild(5).GetChild(0).GetComponent<Text>().text = "" + (j + 1);
                    _gp.parkingleft(j + 1);

                    // Child 6 of the spawned parking object is tinted blue, and the object is
                    // placed under parking_left.
                    parking_cars.transform.GetChild(6).GetComponent<Renderer>().material.color = Color.blue;
                    parking_cars.transform.parent = parking_left.transform;
                }
                break;
            
        }

        else
            break;
    }

      


    }



    public void props_instantiate()
    {
        Instantiate(props[Currentlevel - 1]);
        
    }

    public void Reset_player_position()
    {
        // The vehicle steps through the entries from position[0] onward and stops at
        // position[min(level, 20) - 1]. For example, level 4 ends at position[3] and level 25 ends
        // at position[19]. Each pass resets the vehicle and plays the reset sound.
        for (int j = 0; j < Currentlevel && j < 20; j++)
        { 
            player[vehicle_index].position = position[j].position;
            player[vehicle_index].rotation = position[j].rotation;
            sfc.target = player[vehicle_index].transform;

            VC.ResetVehicle();
            _gp.reset_vehicle_sound.Play();



        }

    }

   

  





}
