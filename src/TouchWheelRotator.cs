using UnityEngine;

public class TouchWheelRotator : MonoBehaviour 
{
	public Texture2D wheel;
	public Transform ob;
	private Vector2 pivotpoint;
	private Rect rect;
	private float angletpos1;
	private float angletpos2;
	private float finalangle=0;
	private float angletpos1final;
	private float angletpos2final;
	private float angletpos3final;
	private Rect touchrect;
	private Vector2 tpos1;
	private Vector2 tpos2;
	private bool returning=false;
	private float x;
	private int fingerid=-1; 
	public int factor=1;
	//check screen dimentions
	void Start () 
	{
		
	}
	
	void Awake()
	{
		 Input.multiTouchEnabled=true;
	  int width= Screen.width;
	  int height= Screen.height;
	  if(width<481 || height<321) 
	  {
			rect=new Rect(20f,Screen.height-100,100,100);
			touchrect=new Rect(15,Screen.height-100,100,100);
		}
	if(width>480 || height>320)
		{
			if(width<1280 || height<720)
			{
				rect=new Rect(100,Screen.height-230,200,200);
				touchrect=new Rect(25f,Screen.height-500,500,500);
			}
		}
		if(width>=1280 || height>=720)
		{
			if(width<1920 || height<1080)
			{
				rect=new Rect(20,Screen.height-280,300,300);
				touchrect=new Rect(10,Screen.height-280,300,300);
			}
		}
		// Checks run in order and later ones overwrite rect, so the largest matching size wins;
		// 1920x1080 ends here.
		if(width>=1920 || height>=1080)
		{
			rect=new Rect(300,Screen.height-520,520,520);
			touchrect=new Rect(300,Screen.height-520,520,520);
		}
	}//awake close
//monobehaviour class methods
	void Update () 
	{  
		// Pivot is the centre of the drawn wheel rect, in GUI coordinates (y down), so it matches
		// the flipped touch positions below.
		pivotpoint=new Vector2(rect.x+rect.width/2,rect.y+rect.height/2);
		//restore last angle
		if(returning)
		{
		// Springs back at 250 degrees per second; a full 360 turn takes about 1.4 seconds.
		finalangle=Mathf.MoveTowards(finalangle,0,Time.deltaTime * 250);
		}
		//total number of touches
		for(int i=0; i<Input.touchCount;i++)//cycle throw each touch
		{
			
		 Touch mytouch=Input.GetTouch(i);
		 // Touch y counts up from the bottom and GUI y counts down, so flip y to test against the
		 // GUI rects.
		 Vector2 pos= new Vector2(mytouch.position.x,Screen.height-mytouch.position.y);
		   if(mytouch.phase==TouchPhase.Began) 
		 	{
			if(touchrect.Contains(pos))
			{
			returning=false;//make it not return to original position
			tpos1=pos;
			
			fingerid=mytouch.fingerId;
			Vector2 dist=tpos1-pivotpoint;//get first point
				angletpos1=Mathf.Atan2(dist.y,dist.x)*Mathf.Rad2Deg;//convert to degrees
				if(angletpos1<0)
				{
					angletpos1=360+angletpos1; 
				}
				angletpos1final=angletpos1;
				
			
			}
			}//end begin
			if(mytouch.phase==TouchPhase.Moved || mytouch.phase==TouchPhase.Stationary )
			{
			if(touchrect.Contains(pos) && mytouch.fingerId==fingerid)//make sure the touch is in the touch area and is the tracked touch
			{
		
			tpos2=pos;
			Vector2 dist=tpos2-pivotpoint;//get next point
			angletpos2=Mathf.Atan2(dist.y,dist.x)*Mathf.Rad2Deg;//convert to degrees  
				if(angletpos2<0)
				{
					angletpos2=360+angletpos2; 
				}
			angletpos2final=angletpos2;
			   // Change since the last sample, not since touch start, so the turn accumulates
			   // across frames.
			   angletpos3final=angletpos2final-angletpos1final;
			    
				// Wrap the step into -180..180 so crossing the 0/360 seam counts as a small move;
				// 350 to 10 gives 20, not -340.
				if(angletpos3final>180)//adjust turn angle
				{
					angletpos3final-=360;
				}							
				if(angletpos3final<-180)
				{
					angletpos3final+=360;
				}
				 
				
				finalangle=finalangle+angletpos3final*factor;
				
				// This sample becomes the start of the next step.
				angletpos1final=angletpos2final;
				finalangle=Mathf.Clamp(finalangle,-360,360);//clamp angle so doesnt do any more than just 1 360 turn 
				
					
				
			}//  contains end
			}//end more phase
	if(mytouch.phase!=TouchPhase.Canceled && mytouch.phase!=TouchPhase.Ended)
	 {
		if(mytouch.fingerId==fingerid && !touchrect.Contains(pos))
		
		{
		fingerid=-1;
		returning=true;	
    		}
		if(fingerid<0 && touchrect.Contains(pos))
		{
			returning=false;
			fingerid=mytouch.fingerId;
			Vector2 dist=pos-pivotpoint;
			angletpos1final=Mathf.Atan2(dist.y,dist.x)*Mathf.Rad2Deg;
		}
	}
	if(mytouch.phase==TouchPhase.Canceled || mytouch.phase==TouchPhase.Ended)
	 {
		if(mytouch.fingerId==fingerid)
		
		{
		fingerid=-1;
		returning=true;	
    	}
	}
		}//end for loop

	}//update close

	void OnGUI () 
	{
		//turns the wheel around its center point
		Matrix4x4 oldMatrix = GUI.matrix;
		// Rotate the GUI matrix, draw, then restore it so later GUI drawing is not rotated.
		GUIUtility.RotateAroundPivot(finalangle,pivotpoint);
		GUI.DrawTexture(rect,wheel);
		GUI.matrix=oldMatrix;
		// Clamped to -360..360, so x is -1..1; 180 degrees gives 0.5.
		x=finalangle/360;//transform result to 1 through -1 for your controller slides
		this.transform.position=new Vector3(x,0,0);
		float currentx=this.transform.position.x;
		Vector3 obpos=ob.transform.position;
		obpos.x=currentx;
		ob.transform.position=obpos;
	}//GUI close
}//class close
