/*
 * Sets the left flag on a Parking component while an object tagged "Raycast_cube" is inside this
 * trigger, and clears it when that object leaves.
 */
using UnityEngine;

public class outer_collider : MonoBehaviour
{
    private Parking park_ob;
 public GameObject outer_colliders_ob;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up once in Start, so outer_colliders_ob must carry a Parking component before the
        // first trigger event.
        park_ob=outer_colliders_ob.GetComponent<Parking>();
    }

    void OnTriggerEnter(Collider other)
    {
           if(other.gameObject.tag == "Raycast_cube" )
         {
             print("Colliding with car");
            park_ob.left= true;
         }   
    }
      void OnTriggerExit(Collider other)
    {
           if(other.gameObject.tag == "Raycast_cube" )
         {
             print("Not Colliding with car");
            park_ob.left = false;
         }   
    }

}
