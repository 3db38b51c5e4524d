/*
 * Handles the fire button. Pressing sets Player.isPressedFire and shows a warning when the current
 * gun's Data.DanHeShangXian count is zero or less. Clicking clears firing and advances tutorial
 * steps.
 */
using UnityEngine;

public class FireBtnEvent : MonoBehaviour {
    public static bool isUserShoot = false;
	void OnPress(bool bPressed)
	{
        if (Data.DanHeShangXian[Data.ShiYongQiang] <= 0) {
            Messenger<string>.Broadcast("showMsg", "No Bullets. Please Clice Bullet Icon To Buy.");
        }
		Player.isPressedFire = bPressed;
	}

    public void OnClick() {
        Player.isPressedFire = false;
        // Steps 6, 12 and 15 each move forward by one and are saved under TUTORIAL; step 6
        // advances only while SimpleTutorial is shown.
        if (TutorialManager2.TutorialIndex == 6 && UIGameIn.instance.SimpleTutorial.activeSelf) {
            TutorialManager2.TutorialIndex += 1;
            PlayerPrefs.SetInt("TUTORIAL", TutorialManager2.TutorialIndex);
        }
        if (TutorialManager2.TutorialIndex == 12) {
            TutorialManager2.TutorialIndex += 1;
            PlayerPrefs.SetInt("TUTORIAL", TutorialManager2.TutorialIndex);
        }
        if (TutorialManager2.TutorialIndex == 15) {
            TutorialManager2.TutorialIndex += 1;
            PlayerPrefs.SetInt("TUTORIAL", TutorialManager2.TutorialIndex);
        }

    }


}
