using UnityEngine;

public class FireBtnEvent : MonoBehaviour {
    public static bool isUserShoot = false;
	void OnPress(bool bPressed)
	{
        // The empty-ammo warning is broadcast on every press or release but does not block setting
        // the fire flag.
        if (Data.DanHeShangXian[Data.ShiYongQiang] <= 0) {
            Messenger<string>.Broadcast("showMsg", "No Bullets. Please Clice Bullet Icon To Buy.");
        }
		Player.isPressedFire = bPressed;
	}

    public void OnClick() {
        Player.isPressedFire = false;
        // Each tutorial step advanced here is saved at once so progress survives a restart; step 6
        // advances only while the simple tutorial panel is shown.
        if (TutorialManager.TutorialIndex == 6 && UIGameIn.instance.SimpleTutorial.activeSelf) {
            TutorialManager.TutorialIndex += 1;
            PlayerPrefs.SetInt("TUTORIAL", TutorialManager.TutorialIndex);
        }
        if (TutorialManager.TutorialIndex == 12) {
            TutorialManager.TutorialIndex += 1;
            PlayerPrefs.SetInt("TUTORIAL", TutorialManager.TutorialIndex);
        }
        if (TutorialManager.TutorialIndex == 15) {
            TutorialManager.TutorialIndex += 1;
            PlayerPrefs.SetInt("TUTORIAL", TutorialManager.TutorialIndex);
        }

    }


}
