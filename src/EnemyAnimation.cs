/*
 * Drives an enemy's legacy Animation component. Callers pick clips through playAnimByName, and
 * Update reports finished reloads with a ReloadComplete message, stops everything on game over,
 * and restarts a looping clip until it is seen playing. Clips whose names start with die or
 * contain reload play once by cross-fade; every other name loops.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour {
    private string preAnimName;
	private bool bReload = false;
	private bool bCheckPlaying = false;
	
	AnimationState shoot;

	void Start () {
		animation.Stop();
        animation["shoot"].speed = 0.5f;	
	    animation.wrapMode = WrapMode.Loop; 
	}
			
	void Update () {
		// Runs before the game-over check, so a finished reload is still reported after the game
		// ends.
		if(bReload && !animation.IsPlaying("stand_reload"))
		{
			SendMessage("ReloadComplete");
			bReload = false;
		}
		if (Player.isGameOver) {
			animation.Stop ();
			return;
		}
		if(bCheckPlaying)
		{
			if(!animation.isPlaying)
			{
				animation.CrossFade(preAnimName);
			}
			else
			{
				bCheckPlaying=false;
			}
		}
        
	}
	public void playAnimByName(string animName) {
	    preAnimName = animName;
        if (animName.StartsWith("die") || animName.Contains("reload")) {
            if(animName.Contains("reload"))
            {
                animation[animName].wrapMode = WrapMode.Once;
                animation.CrossFade(animName);
				bReload = true;
            }
            else
            {
                animation[animName].wrapMode = WrapMode.Once;
                animation.CrossFade(animName);
            }
		bCheckPlaying = false;
			
        }
        else {
			animation.wrapMode = WrapMode.Loop;
            animation.Play(animName);
			bCheckPlaying = true;
        }
    }
}
