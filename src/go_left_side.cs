using UnityEngine;

public class go_left_side : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "Raycast_cube" )
         {
            print("COLLISION DETECTED");
            print(transform.parent.gameObject);
            // Only contacts with objects tagged Raycast_cube count; the parent must carry a
            // Stopper_2 component.
            transform.parent.gameObject.GetComponent<Stopper_2>().dir_left();
            
         }
    }
}
