using UnityEngine;

/// <summary>
/// Builds the level, then runs frames and sends what the engine and NGUI would send, printing
/// what each of the game's scripts did.
/// </summary>
public static class Program
{
    static void Say(string line) { System.Console.WriteLine(line); }

    static string Playing(AudioSource source) { return source.isPlaying ? source.clip.name : "nothing"; }

    public static void Main()
    {
        var l = Level.Build();
        Messenger<string>.AddListener("showMsg", message => Say("showMsg: " + message));
        Level.Run(0.1f);

        l.enemyAnimation.playAnimByName("run");
        Level.Run(2f);
        Say("Enemy: run still playing after 2 s: " + l.enemyAnimation.animation.IsPlaying("run"));
        l.enemyAnimation.playAnimByName("stand_reload");
        Level.Run(1.5f);
        Say("Enemy: stand_reload played once, then " + string.Join(", ", l.enemyMessages.messages));

        var source = l.enemy.GetComponent<AudioSource>();
        l.enemySound.AK47ShootSound();
        Say("Enemy sound: AK47 shot plays " + Playing(source));
        l.enemySound.AK47ReloadSound();
        Level.Run(1.8f);
        Say("Enemy sound: 1.8 s into the AK47 reload plays " + Playing(source));
        Level.Run(0.5f);
        l.enemySound.M4a1ShootSound();
        Say("Enemy sound: M4A1 shot plays " + Playing(source));
        l.enemySound.M4a1ReloadSound();
        Level.Run(0.6f);
        Say("Enemy sound: 0.6 s into the M4A1 reload plays " + Playing(source));
        Level.Run(1.4f);
        Say("Enemy sound: 2 s into it plays " + Playing(source));

        var gun = l.gunAnimation.animation;
        l.gunAnimation.reload();
        Say("Gun: plain reload plays reload: " + gun.IsPlaying("reload"));
        Level.Run(1.2f);
        Say("Gun: when it ends the holder gets " + string.Join(", ", l.gunMessages.messages));
        l.gunMessages.messages.Clear();
        Data.ShiYongQiang = 2;
        l.gunAnimation.reload();
        Level.Run(2.7f);
        Say("Gun: weapon 2 reload sends " + string.Join(", ", l.gunMessages.messages) + "; draw playing: " + gun.IsPlaying("draw"));
        Data.ShiYongQiang = 11;
        l.gunAnimation.shoot1();
        Level.Run(0.1f);
        Say("Gun: weapon 11 throw starts with pullpin: " + gun.IsPlaying("pullpin"));
        Level.Run(1.2f);
        Say("Gun: then throw: " + gun.IsPlaying("throw"));
        Level.Run(0.5f);
        Say("Gun: then deploy: " + gun.IsPlaying("deploy"));
        l.gunAnimation.draw();
        Say("Gun: weapon 11 draw deploys: " + gun.IsPlaying("deploy"));
        Data.ShiYongQiang = 0;
        l.gunAnimation.shootFast();
        Say("Gun: shootFast plays shootfast: " + gun.IsPlaying("shootfast"));
        l.gunAnimation.shootEmpty();
        Say("Gun: shootEmpty plays shoot_empty: " + gun.IsPlaying("shoot_empty"));

        Say("Tutorial: step 0 shows overlay 0: " + l.overlays[0].activeSelf + "; mode selector depth " + l.selectMode.GetComponent<UISprite>().depth);
        l.InGame(6);
        Level.Run(0.1f);
        Say("Tutorial: step 6 shows overlay 6: " + l.overlays[6].activeSelf + "; fire button depth " + l.fireBtn.GetComponent<UISprite>().depth);
        l.fireBtn.SendMessage("OnPress", true);
        Say("Fire: pressed with bullets, fire held: " + Player.isPressedFire);
        Data.DanHeShangXian[0] = 0;
        Level.Tap(l.fireBtn);
        Say("Fire: clicked at step 6, fire held: " + Player.isPressedFire + "; saved step " + PlayerPrefs.GetInt("TUTORIAL"));
        Level.Run(0.1f);
        Say("Tutorial: step 7 shows overlay 7: " + l.overlays[7].activeSelf + "; reload button depth " + l.reloadBtn.GetComponent<UISprite>().depth);

        l.enemyMessages.messages.Clear();
        l.grenade.SendMessage("OnCollisionEnter", new Collision { gameObject = l.ground });
        Say("Grenade: near enemy mass " + l.enemy.rigidbody.mass + ", velocity " + l.enemy.rigidbody.velocity + ", " + string.Join(", ", l.enemyMessages.messages));
        Say("Grenade: far enemy got " + l.farMessages.messages.Count + " messages; medical kit got " + string.Join(", ", l.medicalMessages.messages) + "; grenade gone: " + !l.grenade);

        var weapon = l.equipment.GetItem(InvBaseItem.Slot.Weapon);
        Say("Equip items: " + weapon.name + " level " + weapon.itemLevel + " " + weapon.quality + "; EquipItems gone: " + !l.equipItems);
        Say("Attachment: the hand holds " + l.hand.transform.GetChild(0).name);
        Level.Tap(l.bagSlot.gameObject);
        Level.Tap(l.weaponSlot.gameObject);
        Level.Run(0.1f);
        Say("Slots: the Axe from the bag to the weapon slot, which shows " + l.weaponSlot.label.text + "; the cursor holds " + UIItemSlot.heldItem.name + "; the hand holds " + l.hand.transform.GetChild(0).name);
        Level.Tap(l.bagSlot.gameObject);
        Level.Run(0.1f);
        Say("Slots: the cursor's item put in the bag, which shows " + l.bagSlot.label.text);
        Level.Tap(l.randomItem.gameObject);
        Say("Random item: the weapon slot holds " + l.equipment.GetItem(InvBaseItem.Slot.Weapon).name + ", the body slot " + l.equipment.GetItem(InvBaseItem.Slot.Body)?.name);

        TutorialManager2.TutorialIndex = 10;
        Player.isGameOver = true;
        l.gameOverUI.SetActive(true);
        l.enemyAnimation.playAnimByName("run");
        Level.Run(0.1f);
        Say("Game over: tutorial open: " + l.tutorial.gameObject.activeSelf + "; enemy animating: " + l.enemyAnimation.animation.isPlaying);
    }
}
