using UnityEngine;

public class myWheelRotation : MonoBehaviour
{
  
      // Wheels
    public GameObject wheels;
    public GameObject TargetRotation;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        for(int i = 0; i < wheels.transform.childCount; i++){
            // Wheel i takes child i's world X angle as its local Y, with Z fixed at -90. Both
            // child lists must match in order.
            wheels.transform.GetChild(i).transform.localEulerAngles = new Vector3(0,TargetRotation.transform.GetChild(i).transform.eulerAngles.x,-90);
        }
    }
}
