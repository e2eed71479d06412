/*
 * Central sound player that other scripts reach through the static Instance. On Awake it loads
 * every clip under Resources/Sounds into a table keyed by name. One-shot clips play through
 * oneShotSoundsSource and a single looped clip plays through loopSoundSource. Each extra loop gets
 * its own child object, keyed by a postfix. A delayed loop waits in fields that Update counts
 * down, and canStop marks a pending delay that StopLoopSound can cancel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class AudioPlayerPRO : MonoBehaviour {
    public static AudioPlayerPRO Instance;//reference for all scripts

    public AudioSource oneShotSoundsSource;//reference to AudioSource for onec played sounds
    public AudioSource loopSoundSource;//reference to AudioSource for looped sounds(background or maybe sith enemy effects)
    public AudioSource[] sources;//temp for mute\unmute sounds by clicking in game

    Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Extra looping objects keyed by postfix; SortedList.Add throws if a postfix is used twice.
    /// </summary>
    SortedList<string, GameObject> loopObjectsList = new SortedList<string, GameObject>();

    bool isSoundMuted;

    float delayedLoopPlay = 0;
    float delayedPlay = 0;

    AudioClip delayedLoopClip;
    AudioClip delayedClip;

    bool canStop = false;
    #region unity methods
    //==============================================================
    void Awake () {
        Instance = this;
        GetAllSounds();
	}
	
	void Start () {
	
	}	

    void Update () {
        // Counts down only while a delay is pending. When it crosses zero it is clamped to 0 and
        // the stored clip starts on the shared loop source.
        if (delayedLoopPlay > 0 && canStop) {
            delayedLoopPlay -= Time.deltaTime;
            if (delayedLoopPlay <= 0) {
                delayedLoopPlay = 0;
                PlayLoopSound(delayedLoopClip);
            }
        }
    }
    //==============================================================
    #endregion
    #region public
    void GetAllSounds() {
        Object [] sounds = Resources.LoadAll("Sounds");
        if (sounds.Length > 0) {
            foreach (Object item in sounds) {
                // This cast throws if the folder holds any asset that is not an AudioClip.
                AudioClip clip = (AudioClip)item;
                // Dictionary.Add throws if two clips in the folder share a name.
                this.sounds.Add(clip.name , clip);
            }
        } else {
            Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
        }
    }

    public void PlaySound(AudioClip clip) {//play one shot sound
        if (clip) {
            // The passed clip serves only as a name key; the clip loaded from Resources under that
            // name is what plays.
            if (sounds.ContainsKey(clip.name)) {
                oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
            } else {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        } else {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    public void PlayLoopSound(AudioClip clip, float delay = 0,string postfix = "") {//play looped sound,postfix provide creating new object instead one in scene root
        if (clip) {
            if (sounds.ContainsKey(clip.name)) {
                if (delay == 0) {
                    if (postfix == string.Empty) {
                        // While the shared source is playing, the call is ignored, so a different
                        // clip does not replace the current loop until StopLoopSound runs.
                        if (!loopSoundSource.isPlaying) {
                            loopSoundSource.clip = sounds[clip.name];
                            loopSoundSource.loop = true;
                            loopSoundSource.Play();
                        }
                    } else {
                        CreateLoopObject(clip, postfix);
                    }
                } else {
                    // Only one delayed clip is held, and a later delayed call overwrites it.
                    // Update replays it with no postfix, so it always lands on the shared source.
                    // A negative delay is stored but never counted down.
                    delayedLoopPlay = delay;
                    delayedLoopClip = clip;
                    canStop = true;
                }
            } else {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        } else {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    void CreateLoopObject(AudioClip clip,string postfix) {
        GameObject obj = new GameObject();
        obj.transform.parent = transform;
        obj.AddComponent<AudioSource>();
        obj.name = "LoopSoundObject_" + postfix;
        obj.GetComponent<AudioSource>().clip = sounds[clip.name];
        obj.GetComponent<AudioSource>().loop = true;
        obj.GetComponent<AudioSource>().Play();
        loopObjectsList.Add(postfix,obj);
    }

    public void StopLoopSound(string postfix = "") {//stop looped sounds, if there's more sources we can provide proper gameObject
        // An empty postfix stops the shared loop and also cancels any pending delayed loop; an
        // unknown postfix is ignored.
        if (postfix == string.Empty) {
            loopSoundSource.Stop();
            loopSoundSource.loop = false;
            loopSoundSource.clip = null;
            StopDelayedSound();
        } else {
            if (loopObjectsList.ContainsKey(postfix)) {
                Destroy(loopObjectsList[postfix].gameObject);
                loopObjectsList.Remove(postfix);
            }
        }
    }

    void StopDelayedSound() {
        if (canStop) {
            canStop = false;
            delayedLoopPlay = 0;
            delayedLoopClip = null;
        }
    }

    public void MuteSounds(bool flag) {//temp method to mute all possible sources
        foreach (AudioSource source in sources) {
            source.mute = flag;
        }
    }

    public void SetLoopPitch(float value) {//axial control in menu
        // Pitch applies only to the shared loop source, not to postfix loop objects.
        loopSoundSource.pitch = value;
    }

    public void SetLoopVolume(float value) {
        loopSoundSource.volume = value;
        // Postfix loop objects that exist now get the same volume; ones created later keep the
        // AudioSource default.
        if (loopObjectsList.Count > 0) {
            foreach (GameObject item in loopObjectsList.Values) {
                item.GetComponent<AudioSource>().volume = value;
            }
        }
    }
    #endregion
}
