/*
 * UI button that loads the scene named in levelName, stopping the shared webcam first.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {
    public string levelName;

	#region unity methods
	//==============================================================
	#endregion
    #region public methods
    void OnClick() {//UI button event
        // A null or empty name makes the click do nothing.
        if (!string.IsNullOrEmpty(levelName)) {
            if (WebCamHandler.Instance) {
                WebCamHandler.Instance.StopWebCam();//stop webcam before leaving the scene
            }
            Application.LoadLevel(levelName);
        }
    }
    #endregion
    #region private methods

    #endregion
}
