/// <summary>
/// Loading.cs
/// This script loads the level named by levelName once it has finished streaming
/// </summary>
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
    private GUITexture loadTexture;
    private float angle = 10;
    public Texture2D wheelTexture;
    private Rect wheelPosition;
    private Vector2 wheelCenter;
    private Vector2 deltaPivot = Vector2.zero;
    private GUITexture loadingtext;
    public GUITexture LoadingTexture;
    private float min;
    /// <summary>
    /// Static, so it is shared by all instances and kept across scene loads; it must be set before
    /// this component's Update runs, since it is read every frame.
    /// </summary>
    public static string levelName = string.Empty;
	
    void Start()
    {
        // A square of side Screen.width/8, centred horizontally; on 800x480 this gives x=350,
        // y=192, side 100.
        wheelPosition = new Rect(Screen.width / 2 - Screen.width/16, Screen.height/2.5f, Screen.width/8f, Screen.width/8f);
        // Flips y to a bottom-origin coordinate: with the numbers above, 480 - 192 - 50 = 238, so
        // the centre is (400, 238).
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
        LoadingTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }

    void Update()
    {
        angle += 100 * Time.deltaTime;
        float progress = Application.GetStreamProgressForLevel(levelName);
        if (min <= progress) {
            min = min + 1;
        }
        // Disabling the component stops further Update calls, so the coroutine is started only
        // once; the coroutine itself keeps running on the disabled component.
        if (Application.GetStreamProgressForLevel(levelName) == 1) {
            StartCoroutine(wait());
            enabled = false;
        }
    }

    void OnGUI()
    {
    }

	
    /// <summary>
    /// Gives a one-second pause after streaming completes before switching to the level.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel(levelName);
    }
}
