/*
 * Shows the first camera's feed on the attached UITexture. Start is a coroutine that waits for
 * webcam permission. It then builds a WebCamTexture at the requested size, assigns it to the
 * texture and its material, and plays it. resultString records whether permission was given.
 */
using System.Collections;
using UnityEngine;

public class WebCamHandler : MonoBehaviour {
    public static WebCamHandler Instance;
	public int requestWidth = 320;
	public int requestHeight= 240;

    public bool iosFix;

	WebCamTexture webcam;
    UITexture texture;
	WebCamDevice[] devices;
	string deviceName;
	WebCamTexture wct;
	string resultString;


	bool update;
	Color32[] data;

	Quaternion                      baseRotation;

    #region unity methods
    //==============================================================
    void Awake() {
        Instance = this;
        texture = GetComponent<UITexture>();
        IOSFix();
        SwitchOffIfWP8();
    }

    IEnumerator Start() {
        // The check waits until the user has answered the request.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam)) {

            devices = WebCamTexture.devices;
            deviceName = devices[0].name;
            // The last argument is the requested frame rate; the device may deliver a different
            // size or rate.
            wct = new WebCamTexture(deviceName, requestWidth, requestHeight, 24);
            texture.mainTexture = wct;
            texture.material.mainTexture = wct;

            baseRotation = transform.rotation;
            wct.Play();
			resultString = "no problems";
        } else {
			resultString = "no permission!";
		}
    }

    void Update() {}

    //==============================================================
    #endregion
    #region public methods

    public void StartWebCam() {
        // wct stays null until permission is granted, so StartWebCam and StopWebCam do nothing
        // before then or after a refusal.
        if (wct != null && !wct.isPlaying) wct.Play();
    }

    public void StopWebCam() {
        if (wct != null && wct.isPlaying) wct.Stop();
    }
    #endregion
    #region private methods

    void IOSFix() {
    }

    void SwitchOffIfWP8() {
    }
    //==============================================================
    #endregion
}
