/*
 * Counts objects landing on the base trigger, removes each one two seconds later, plays a sound
 * and fails the level when fewer than half of the level's objects remain.
 */
using UnityEngine;

public class fruitTrigger : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }
	
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "baseTrigger") {
            Invoke("deleteMe", 2F);
            MenuGUI_FT.NumberOfObjects--;
            print("MenuGUI_FT.NumberOfObjects : " + MenuGUI_FT.NumberOfObjects);
            print("MenuGUI_FT.NumberOfObjects/2 : " + MenuGUI_FT.LevelObjectsArray[selectlevel.CurrentLevelNew - 1] / 2);
            GameObject.Find("ObjectSound").gameObject.audio.Play();
            // Integer division: a level total of 7 gives 3, so the level fails once the remaining
            // count drops to 2.
            if (MenuGUI_FT.NumberOfObjects < MenuGUI_FT.LevelObjectsArray[selectlevel.CurrentLevelNew - 1] / 2) {
                JControlledCar.mee.LevelFail();
            }
        }
    }
	
    void deleteMe()
    {
        Destroy(gameObject);
    }
}
