/*
 * Plays enemy weapon sounds through one AudioSource added at Start, so each new clip cuts off the
 * one before it. Every sound first checks Data.ShenyinKai and IsWeakenVoice. Reloads chain timed
 * Invoke calls, and each step rolls again, so a sequence can play only in part.
 */
using UnityEngine;

public class EnemySoundController : MonoBehaviour {
    public AudioClip Ak47Shoot,Ak47clipin;
    public AudioClip M4a1Shoot, M4a1clipin,M4a1clipout;
    AudioSource source;
    int index = 0;
    float steptime = 0;
	float dieVolume = 1f;
	int st = 1;
    public bool IsWeakenVoice() {
        if (EnemyManager.EnemyNumbers > 2) {
            // Random.Range with ints excludes the max and gives 1 to 5, so with three or more
            // enemies a sound plays only one time in five.
            if (Random.Range(1, 6) == 2) return false;
            return true;
        }
        return false;
    }
	
	void Start(){
        source = gameObject.AddComponent<AudioSource> ();
        source.loop = false;
        source.playOnAwake = false;
        source.volume = 1f;
        source.rolloffMode = AudioRolloffMode.Linear;
	}

    public void AK47ShootSound() {
        if (!Data.ShenyinKai) return;
        if (IsWeakenVoice()) return;
        // A shot restarts the clip only when the source is idle or past 0.11 s of playback, so
        // calls within that window leave the current shot playing.
        if (!source.isPlaying||source.time>0.11) {
            source.clip = Ak47Shoot;
            source.Play();
        }     
    }

    public void AK47ReloadSound() {
        if (!Data.ShenyinKai) return;
        if (IsWeakenVoice()) return;
        source.clip = Ak47Shoot;
        source.Play();
        Invoke("AK47ClipIn", 1.7f);
        
    }
    void AK47ClipIn() {
        if (!Data.ShenyinKai) return;
        if (IsWeakenVoice()) return;
        source.clip = Ak47clipin;
        source.Play(); 
    }


    public void M4a1ShootSound() {
        if (!Data.ShenyinKai) return;
        if (IsWeakenVoice()) return;
        if (!source.isPlaying || source.time > 0.11) {
            source.clip = M4a1Shoot;
            source.Play();
        }
    }
    public void M4a1ReloadSound() {
        Invoke("M4a1ClipOut", 0.5f);
        
    }

    void M4a1ClipOut() {
        if (!Data.ShenyinKai) return;
        if (IsWeakenVoice()) return;
        source.clip = M4a1clipout;
        source.Play();
        // Clip-in follows 1.3 s after clip-out, which itself comes 0.5 s after M4a1ReloadSound:
        // 1.8 s in all.
        Invoke("M4a1ClipIn", 1.3f);
    }
    void M4a1ClipIn() {
        if (!Data.ShenyinKai) return;
        if (IsWeakenVoice()) return;
        source.clip = M4a1clipin;
        source.Play();
    }
}
