/*
 * Scrolls the renderer's main texture vertically over time, and mirrors it vertically while the
 * stored "Current Level" is 11 through 15.
 */
using UnityEngine;

public class Move_Arrow_Offset : MonoBehaviour {

	public Renderer rend;
    public float scrollspeed = 0.5f;
	// Use this for initialization
	void Start () {
        rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // The offset grows with elapsed time: for example, 4 s at speed 0.5 gives an offset of 2.
        float offset = Time.time * scrollspeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
        if (PlayerPrefs.GetInt("Current Level") > 10 && PlayerPrefs.GetInt("Current Level") < 16)
        {
            rend.material.mainTextureScale = new Vector2(1f, -1f);
        }
        else
        {
            rend.material.mainTextureScale = new Vector2(1f, 1f);
        }
    }
    public void arrowDir_reverse()
    {
         
    }
}
