/*
 * Turns on-screen drive, brake and reverse buttons, mouse clicks and arrow keys into public static
 * flags that other scripts read as car input. Start scales the three GUITextures against a 1280 by
 * 800 page and hides the NewPlayareabtns object. Each Update clears every flag and button texture,
 * then sets them again from touches, a mouse press or release, and held keys. A flag is therefore
 * true only in frames where its input is seen. Reverse is signalled as accelG together with
 * Is_Reverse.
 */
using UnityEngine;

public class multitouch : MonoBehaviour
{
	public static bool accelG;
	
	public static bool deAccelG;

	public static bool gearG;
	
	
	
	public GUITexture Gbrake;
	//=========================
	//====DRIVING DIRECTION=====
	//=========================
	public GUITexture GDrivee;
	public static bool Is_Reverse;
    public GUITexture GReverse;
	//=========================
	GameObject gearsetup;
	//=========================
	public bool DriveBackwards;
	//=========================
	public bool Drive = false;
	//=========================
	private int BTouchCount;
	//=========================
	private bool Released = false;	
	//=========================
	public static GameObject controls;
	//=========================
	public Texture AccelDown;
	public Texture AccelUp;
	public Texture BreakDown;
	public Texture BreakUp;
    public Texture ReverseDown;
    public Texture ReverseUp;
	//=========================
	float GUITextureHeight;
	float GUITextureWidth;
	
	private string TextureSourePath;
	
	private int ObjectTouchCount;
	
	
    private int TouchCount;
	
	private float GUIPageWidth = 1280f;
	
	private float GUIPageHeight = 800f;
	
	private RaycastHit hit;
	
	
	public static bool LeftKetPressed = false;
	
	void Start()
	{
         gearG=false;
		GuiTextureSizer(Gbrake);
		GuiTextureSizer(GDrivee);
		GuiTextureSizer(GReverse);
		
		
		// Find returns only an active object of that name, so it must still be active here; once
		// hidden, the mouse handlers ignore clicks until other code shows it again.
		controls = GameObject.Find("NewPlayareabtns");
		controls.SetActive(false);
		
		
		if(gameConfigs.mee){
       	  gameConfigs.mee.runActions(gameConfigs.INGAME_page);
        } 
		
		
		print ("ingame");
	}
	
	void GuiTextureSizer(GUITexture GUITextureName)
	{
		// Scales by screen over page size: a 256 pixel wide texture on a 1920 wide screen gets
		// 1920 * (256 / 1280) = 384; the float page size stops the division truncating.
		GUITextureName.pixelInset = new Rect(0, 0, Screen.width*(GUITextureName.texture.width/GUIPageWidth), Screen.height*((GUITextureName.texture.height)/GUIPageHeight));
	}
    // Update is called once per frame
    void Update()
    {
		// Clearing first means a button stays pressed only while a touch or key reasserts it this
		// frame; nothing latches across frames.
		GReverse.texture = ReverseUp;
		
		Is_Reverse = false;
		
		GDrivee.texture=AccelUp;
		
		accelG = false;
		
		Gbrake.texture = BreakUp;
		
		deAccelG = false;
        
		#region touching
		Input.multiTouchEnabled = true;
		
			// Touches are tested independently, so two fingers can set drive and brake in the same
			// frame.
			for (var i=0; i < Input.touchCount; ++i) {
				Touch touch = Input.GetTouch(i);
				
				if (GDrivee.GetScreenRect().Contains(touch.position))
             	{
					GDrivee.texture = AccelDown;
						accelG = true;
				} 				
				if (Gbrake.GetScreenRect().Contains(touch.position))
				{
					Gbrake.texture = BreakDown;
					deAccelG = true;
				} 
				
				if (GReverse.GetScreenRect().Contains(touch.position))
				{
					
					GReverse.texture = ReverseDown;
					accelG = true;
					Is_Reverse = true;
				} 
				if(selectlevel.CurrentLevelNew==1)
				{
					print("it should work.........");
				}
				
			}/////////////////////////// touch count
			#endregion touching
		
		
		#region tab
			
	        
			// The mouse handlers run after the reset, so a click sets flags and textures for the
			// press frame only.
			if(Input.GetMouseButtonDown(0))
			{
				MovementControl(Input.mousePosition);
			}
			if(Input.GetMouseButtonUp(0))
			{
				MovementControlUp(Input.mousePosition);
			}
			#endregion tab
			
			///////// keyboards
#region arrowkeysapp
			
			if(Input.GetKey(KeyCode.UpArrow)){ 
			
			accelG = true;
			
			}			
		
			if(Input.GetKey(KeyCode.DownArrow))
			{

             GReverse.texture = ReverseDown;
             accelG = true;
			
			Is_Reverse = true;
           
			}
			
			if(Input.GetKey(KeyCode.RightArrow))
			{
				print("Right arrow Pressed");
			}
			// Calls addForce on the car every frame the key is held.
			if(Input.GetKey(KeyCode.LeftArrow))
			{
				JControlledCar.mee.addForce();
			}
			
#endregion arrowkeysapp

    }//// update
	
	
	void MovementControl(Vector2 position)
	{
		if(controls.activeInHierarchy){
			if (GDrivee.GetScreenRect().Contains(position))
			
            {
				GDrivee.texture=AccelDown;
                GDrivee.color = new Vector4(0.5f, 0.5f, 0.5f, 0.5f);
			
				accelG = true;
			}	
			
			if (Gbrake.GetScreenRect().Contains(position))
            {
				Gbrake.texture = BreakDown;
                Gbrake.color = new Vector4(0.5f, 0.5f, 0.5f, 0.5f);
				// Brake clears drive and reverse set earlier in this call, but the reverse check
				// below runs after it and can set them again.
				accelG = false;

                Is_Reverse = false;

                deAccelG = true;
			}
			
			if (GReverse.GetScreenRect().Contains(position))
			{
				GReverse.texture = ReverseDown;
                GReverse.color = new Vector4(0.5f, 0.5f, 0.5f, 0.5f);
                accelG = true;
				
				Is_Reverse = true;
			}
            
			} // controls
	}//// MovementControl
	
	void MovementControlUp(Vector2 position)
	{
	if(controls.activeInHierarchy){
			if (GReverse.GetScreenRect().Contains(position))
            {
				GReverse.texture = ReverseUp;
                accelG = false;

                Is_Reverse = false;
            }	
			
			if (GDrivee.GetScreenRect().Contains(position))
            {
					
					GDrivee.texture = AccelUp;
                    accelG = false;
			}	
			
			if (Gbrake.GetScreenRect().Contains(position))
            {
				Gbrake.texture = BreakUp;
                deAccelG = false;
			}
			// Release anywhere ends with all three buttons up and all flags false, whatever the
			// per-button checks above did.
			GReverse.texture = ReverseUp;
            Is_Reverse = false;

            GDrivee.texture = AccelUp;
            accelG = false;

            Gbrake.texture = BreakUp;
            deAccelG = false;
		}
	}////////// MovementControlUp
		
	
}
