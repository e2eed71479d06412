/*
 * Singleton that opens and closes a level, sends sound requests to AudioPlayerPRO and switches
 * laser colours. Open activates levels[index] and caches its WeaponPRO, and the colour switches
 * and Close then use it, so Open must run before them. The colour methods index raySprites and
 * colorButtons by LaserColors value.
 */
using UnityEngine;

public class GamePRO : MonoBehaviour {
	public static GamePRO Instance;
	public GameObject [] levels;
	public GameObject activeLevel;

	public WeaponPRO currentWeapon;

	public AudioClip[] levelSounds;
	public AudioClip[] activationSounds;

	public AudioClip   idleSound;
	public AudioClip   offSound;

	public int levelIndex;

	public UI2DSprite[] colorButtons;

	public LaserColors defaultColor;

    public bool useDefaultColor = true;

    public Sprite[] raySprites;

	#region unity methods
	//==============================================================
	void Awake () {
		Instance              = this;
		// Keeps the screen from dimming while the device is held still.
		Screen.sleepTimeout   = SleepTimeout.NeverSleep;
	}
	
	void Start () {}	
	
	void Update () {}
	//==============================================================
	#endregion

	public void Open(int levelIndex) {
		this.levelIndex   = levelIndex;
		// Restores normal time speed whenever a level opens.
		Time.timeScale    = 1;
		activeLevel       = levels[levelIndex];
		activeLevel.SetActive(true);
		currentWeapon     = activeLevel.GetComponent<WeaponPRO>();
	}

	public void PlayAttackSound() {
		// Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can be
		// picked.
		AudioPlayerPRO.Instance.PlaySound(levelSounds[Random.Range(0,levelSounds.Length)]);
	}

	public void PlayActivationSound() {
		AudioPlayerPRO.Instance.PlaySound(activationSounds[Random.Range(0,activationSounds.Length)]);
		// Starts the idle hum on the shared loop source; if that source is already playing, the
		// call leaves it alone.
		AudioPlayerPRO.Instance.PlayLoopSound(idleSound,0,string.Empty);
	}

	public void PlayOffSound() {
        AudioPlayerPRO.Instance.StopLoopSound();
        AudioPlayerPRO.Instance.PlaySound(offSound);
	}

	public void Close() {
		activeLevel.SetActive(false);
		// Turns the weapon off without a sound before the idle loop stops, so the next Open starts
		// inactive.
		currentWeapon.Reset();
        AudioPlayerPRO.Instance.StopLoopSound();
        if (useDefaultColor) {
			SetDefaultColor();
		}
	}

	public static void ShowInterstitialBanner() {
        // Does nothing when no AdMob instance exists.
        if (AdMob.Instance != null) {
            AdMob.Instance.ShowInterstitialBanner();
		}
	}

    #region color switchs
    //============================================================
    public void SwitchColor1() {
        SwitchColors((int)LaserColors.Color1);
    }

    public void SwitchColor2() {
        SwitchColors((int)LaserColors.Color2);
    }

    public void SwitchColor3() {
        SwitchColors((int)LaserColors.Color3);
    }

    public void SwitchColor4() {
        SwitchColors((int)LaserColors.Color4);
    }

    public void SwitchColor5() {
        SwitchColors((int)LaserColors.Color5);
    }

    void SwitchColors(int index) {
        // For example, SwitchColor3 passes 2, so raySprites[2] and colorButtons[2] are used. The
        // activation sound plays only while the weapon is on.
        currentWeapon.SetLaserSprite(raySprites[index]);
        if (currentWeapon.isActivated) {
            AudioPlayerPRO.Instance.PlaySound(activationSounds[Random.Range(0, activationSounds.Length)]);
        }
        ResetColorButtons(index);
    }

    void ResetColorButtons(int index) {
        // Every button is greyed first, then the chosen one is set to white to mark the selection.
        foreach (UI2DSprite item in colorButtons) {
            item.color = Color.gray;
        }
        colorButtons[index].color = Color.white;
    }

    void SetDefaultColor() {
        currentWeapon.SetLaserSprite(raySprites[(int)defaultColor]);
        ResetColorButtons((int)defaultColor);
    }
    //============================================================
    #endregion
}
