/*
 * Plays first-person gun animations and tells the parent when shooting may resume. Actions that
 * set canAttack to false lock firing until Update sees no clip playing, then send setShoot true
 * upward. A Data.ShiYongQiang value of 11 swaps shooting for a timed pull-pin, throw and deploy
 * sequence, and a value of 2 reloads shell by shell.
 */
using UnityEngine;

public class GunAnimation : MonoBehaviour {
	private bool canAttack = true;
	
	// Use this for initialization
	void Awake () {
		animation.Stop();
	}
	
	// Update is called once per frame
	void Update () {
		if(!canAttack)
		{
			if(!animation.isPlaying)
			{
				canAttack=true;
				gameObject.SendMessageUpwards("setShoot",true);
			}
		}	
	}
	public void idle()
	{
		animation.CrossFade("idle");
	}
	public void reload()
	{
        if (Data.ShiYongQiang == 11) {
            canAttack = false;
            return;
        }
        if (Data.ShiYongQiang == 2) {
            // canAttack stays true during the shell sequence, so Update sends nothing until draw
            // at 2.5 s clears it and that animation ends.
            canAttack = true;
            StartReload();
            Invoke("InsertShell",0.5f);
            Invoke("InsertShell", 1f);
            Invoke("InsertShell", 1.5f);
            Invoke("InsertShell", 2f);
            Invoke("draw", 2.5f);
            return;
        }
		canAttack = false;
		animation.Play("reload");
	}
	
	public void draw()
    {
        if (Data.ShiYongQiang == 11) {
            DeployBomb();
            return;
        }
		canAttack = false;
		// Skips draw when the default clip is deploy; DeployBomb mirrors this for draw.
		if(animation.clip.name.Equals("deploy"))
			return;
		animation.Play("draw");
        if (Data.ShiYongQiang == 2) {
            SendMessageUpwards("BoltpullSound", SendMessageOptions.DontRequireReceiver);
        }
	}
	public void shoot1()
	{
        if (Data.ShiYongQiang == 11) {
            PullinBomb();
            return;
        }
		canAttack = false;
		animation.Stop();
		animation["shoot1"].speed=1.0f;
		animation.Play("shoot1");
	}

	public void shootFast()
	{
		animation["shootfast"].speed=2.5f;
		animation.Play("shootfast");
	}

	public void shootEmpty()
	{
		animation.Stop();
		animation.Play("shoot_empty");
	}

    void PullinBomb() {
        animation["pullpin"].speed = 1.5f;
        animation.CrossFade("pullpin");
        // The throw runs 1.2 s after the pin pull, and deploy runs 0.5 s after the throw.
        Invoke("throwBomb", 1.2f);
    }
    void throwBomb() {
        animation["throw"].speed = 1.5f;
        animation.CrossFade("throw");
        Invoke("DeployBomb", 0.5f);
    }
    void DeployBomb()
    {
		canAttack = false;
		if(animation.clip.name.Equals("draw"))
			return;
        animation.CrossFade("deploy");
    }

    void StartReload() {
        animation.Play("start_reload");
    }

    void InsertShell() {
        animation["insert"].speed = 2;
        animation.Play("insert");
        SendMessageUpwards("InsertshellSound");
    }
}
