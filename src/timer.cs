/*
 * Counts down a level's time limit and shows the remaining whole seconds in the attached Text.
 * data_receiving2 sets the limit and starts counting; data_receiving pauses or resumes without
 * resetting. On reaching zero it calls GamePlay.time_up once and stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour
{
	    private string timedis;
	    private float sec;
            private float time_for_level;
	    private int min;
	    private int hou;
        public float _timer;
	    /// <summary>
	    /// Static, so the remaining time is shared by every timer instance and readable without a
	    /// reference.
	    /// </summary>
	    public static float timeLeft;
        public bool startime=false;
	    private GamePlay _gp;
	    private Text Timer;
    void Start ()
    {
	  	
	    timeLeft=0;
	    sec = 0;
	    min=0;
	    hou=0;
           Timer = GetComponent<Text>();
              _gp=(GamePlay)GameObject.FindObjectOfType (typeof(GamePlay));
    }
     public void data_receiving(bool a)
      {
          startime=a;
      }
      public void data_receiving2(float a)
      {
          time_for_level=a;
          timeLeft=time_for_level;
          startime=true;
      }
    void Update()
    {
    	if(startime)
    	{
	    	 timeLeft-=Time.deltaTime;
	    	 if (timeLeft<=0)
	    	 {
	    		_gp.time_up();
                print("TimeUp");
                startime=false;
	    	 }
    	}
	    
	    if(startime)
	    {
	    	sec+=Time.deltaTime;
		    if(Mathf.Floor(sec) >= 60)
		    {
		    	sec = 0;
		    	min++;
		    }
		    if(min >= 60)
		    {
		    	min = 0;
		    	hou++;
		    }
       
        timedis=Mathf.Floor(timeLeft).ToString();
        Timer.text = " " + timedis ;
        // Reports elapsed whole seconds; a 60 s limit with 42.7 left gives (int)17.3 = 17.
        _gp.Time_((int)(time_for_level-timeLeft));
	    }
    }
}
