using UnityEngine;

public class instantiate_AI : MonoBehaviour
{

    public GameObject[] prefab_;
    public Transform[] position;
    GameObject ai_car;
    // Start is called before the first frame update
    public void Start()
    {
       // position needs at least as many entries as prefab_; they are paired by index.
       for(int i=0;i<prefab_.Length;i++)
       {
           ai_car = Instantiate(prefab_[i], position[i].position, position[i].rotation);
       }
    }
    
}
