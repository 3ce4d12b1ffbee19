/*
 * Calls levelfailed on the scene's GamePlay when an object tagged Raycast_cube, Parking_cube or
 * Trolly enters this trigger; other tags are only logged.
 */
using UnityEngine;

public class pit_triggered : MonoBehaviour
{
     private GamePlay _gp;

   void Start()
   {
        _gp=(GamePlay)GameObject.FindObjectOfType (typeof(GamePlay));
   }
   void OnTriggerEnter(Collider other)
   {
       print("Pit Triggered="+other.gameObject.tag);
        if(other.gameObject.tag=="Raycast_cube" || other.gameObject.tag=="Parking_cube" || other.gameObject.tag=="Trolly")
        {
              _gp.levelfailed();
        }
        
   }
}
