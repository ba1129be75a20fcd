/*
 * Orbits a camera around a target transform from touch input. One finger inside the horizontal
 * touch limits drags to turn yaw and pitch, and two fingers pinch to change the field of view.
 * Both motions coast to a stop through per-frame decay. W and S move the target forward and back.
 * Update must run after Start, because Start captures the starting field of view and the limits
 * that Update reads.
 */
using UnityEngine;

public class CameraTouchMovementControlMenu : MonoBehaviour
{
	public static CameraTouchMovementControlMenu Instance;
	
	/// <summary>
	/// These flags are recomputed from the touch count every frame. The rotation and zoom blocks
	/// further down in Update act only on them.
	/// </summary>
	bool isSingleTouchEnabled, isMultiTouchEnabled;
	private Vector3 initialPos = Vector3.zero;
	private Vector3 eulerAngle = Vector3.zero;
	private float xDiff, yDiff;
	private float xOffset, yOffset;
	
	public float response = 0.1f;
	public float yMinLimit = 10f;
	public float yMaxLimit = 80f;
	
	public float zoomMinimum = 25f;
	public float zoomMaximum = 75f;
	public float zoomResponse = 0.1f;
	
	Vector3 CameraStartPos = Vector3.zero;
	Quaternion CameraStartAngle;
    Transform parent;
    
    private float fieldOfView;
    private float zoomOffset;
    private float diffInMag;

    public float distance = 4.0f;
    public Transform target;

    float touchRightLimit;
    float touchLeftLimit;
    private float FreeHandCameraZoomValue;
	
	
	void Start ()
	{
		Instance = this;
		diffInMag = 0f;
		// This uses the legacy camera shortcut, so a Camera component must be on the same
		// GameObject.
		fieldOfView = camera.fieldOfView;
		eulerAngle = transform.eulerAngles;
		CameraStartPos = transform.position;
        CameraStartAngle = transform.rotation;
        parent = transform.parent;
        touchLeftLimit = 0;
        // With limits of 0 and the screen width, a touch is accepted only when its x is strictly
        // inside the screen edges.
        touchRightLimit = Screen.width;
	}
	
	void OnEnable()
	{
	}
	void Update ()
	{
		
		if (Input.touches.Length == 1)
		{
            isMultiTouchEnabled = false;
            Debug.Log("Inside Menu Camera Touch");
			Touch t1 = Input.touches[0];
            if (t1.position.x > touchLeftLimit)
            {
                if (t1.position.x < touchRightLimit)
                {
                    if (t1.phase == TouchPhase.Began)
                    {
                        // The drag origin is taken from Input.mousePosition, not from t1.position,
                        // and the deltas in the rotation block use the same source.
                        initialPos = Input.mousePosition;
                        isSingleTouchEnabled = true;
                    }

                    if (t1.phase == TouchPhase.Ended || t1.phase == TouchPhase.Canceled)
                    {
                        if (isSingleTouchEnabled)
                        {
                            isSingleTouchEnabled = false;
                        }
                    }
                }
                else
                {
                    isSingleTouchEnabled = false;
                }
            }
            else
            {
                isSingleTouchEnabled = false;
            }
		}
		else if (Input.touches.Length == 2)
		{
            isSingleTouchEnabled = false;
			Touch t1 = Input.touches[0];
            Touch t2 = Input.touches[1];

           if (t1.position.x > touchLeftLimit)
           {
               if (t1.position.x < touchRightLimit)
               {
                   if (t2.position.x > touchLeftLimit)
                   {
                       if (t2.position.x < touchRightLimit)
                       {
                           isMultiTouchEnabled = true;        
                       }
                       else
                       {
                           isMultiTouchEnabled = false;
                       }
                   }
                   else
                   {
                       isMultiTouchEnabled = false;
                   }
               }
               else
               {
                   isMultiTouchEnabled = false;
               }
           }
           else
           {
               isMultiTouchEnabled = false;
           }
		}
		else
		{
            isSingleTouchEnabled = false;
			isMultiTouchEnabled = false;
		}
		// A drag of 20 pixels in x with response 0.1 gives xOffset 2. The decay on the next line
		// then makes that 1.9 degrees of yaw this frame.
		if (isSingleTouchEnabled)
		{
			xDiff = Input.mousePosition.x - initialPos.x;
			yDiff = Input.mousePosition.y - initialPos.y;
			initialPos = Input.mousePosition;
			if (Mathf.Abs(xDiff) > 0.1f)
				xOffset = xDiff * response;
            if (Mathf.Abs(yDiff) > 0.1f)
				yOffset = yDiff * response;
		}
		// The offsets keep decaying after the finger lifts. This makes the rotation coast to a
		// stop: x shrinks by 5% and y by 10% per frame.
		xOffset *= 0.95f;
		yOffset *= 0.9f;
		eulerAngle = transform.eulerAngles;
		float newRotationX = transform.eulerAngles.x - yOffset;
		// Only pitch is clamped, to between yMinLimit and yMaxLimit. Yaw can turn without limit.
		newRotationX = Mathf.Clamp (newRotationX, yMinLimit, yMaxLimit);
		eulerAngle = eulerAngle + new Vector3(0, xOffset, 0);
								
		transform.eulerAngles = new Vector3(newRotationX, eulerAngle.y, eulerAngle.z);

        Quaternion rotation = transform.rotation;
        // The camera is placed distance units behind the target along its own facing, so it orbits
        // the target. target must be assigned, or this throws every frame.
        Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
            
		transform.position = position;	
	
		if (isMultiTouchEnabled)
		{
			  //When Two touch are active  
            Touch t1 = Input.touches[0];
            Touch t2 = Input.touches[1];          
            
            // Calculate the position of each touch in the previous frame
            Vector3 prevTouchDeltaPos1 = t1.position - t1.deltaPosition;
            Vector3 prevTouchDeltaPos2 = t2.position - t2.deltaPosition;
            
            // Get the magnitude of the vector between both positions
            Vector3 touchCurrentVector = t1.position - t2.position;
            Vector3 touchPreviousVector = prevTouchDeltaPos1 - prevTouchDeltaPos2;
            float prevTouchDeltaMag = (touchPreviousVector).magnitude;
            float touchDeltaMag = (touchCurrentVector).magnitude;            
            // diffInMag is positive when the fingers move closer. For example, a spread of 200
            // pixels shrinking to 150 gives 50, times 0.1 gives 5, then times 0.9 gives 4.5 added
            // to the field of view, which widens the view.
            diffInMag = prevTouchDeltaMag - touchDeltaMag;
		    if (Mathf.Abs(diffInMag) > 0.001f)
				diffInMag = diffInMag * zoomResponse;  
		}
		
		// Like the rotation offsets, the zoom change decays each frame, so a pinch keeps easing
		// after release. The result is then clamped to between zoomMinimum and zoomMaximum.
		diffInMag *= 0.9f;
		fieldOfView += diffInMag;
		fieldOfView = Mathf.Clamp (fieldOfView, zoomMinimum, zoomMaximum);
		
		camera.fieldOfView = fieldOfView;
		

        
		if (Input.GetKey(KeyCode.W)) {
			target.transform.position += Vector3.forward * 0.1f;            
		} else if(Input.GetKey(KeyCode.S)) {
			target.transform.position -= Vector3.forward * 0.1f;
		}
	}
	
	/// <summary>
	/// The angle is wrapped by at most one turn before clamping. For example, 370 becomes 10 and is
	/// then clamped into min to max.
	/// </summary>
	float ClampAngle (float angle, float min, float max)
	{
		if (angle > 360)
		{
			angle -= 360;
		}
		if (angle < -360)
		{
			angle += 360;
		}
		return Mathf.Clamp (angle, min, max);
	}
 
	public void OnChangeCameraClick() {
	  setCameraValueOnCameraChange();
	}

	private void setCameraValueOnCameraChange() {
    }

	public void OnGearChangeCameraPosition(){
    }

}
