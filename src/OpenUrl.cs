/*
 * Button that opens andoidURL through Application.OpenURL when clicked. It hides its own object at
 * start when the android flag is cleared.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {

    public string andoidURL;
    public string iosURL;
    public string wp8URL;
    
    public bool android = true;
    public bool IOS = true;
    public bool WP8 = true;
    #region unity methods
    //==============================================================
    void Start () {
        if (!android) gameObject.SetActive(false);
    }	

    void OnClick() {//UI button event
        Application.OpenURL(andoidURL);
    }
    //==============================================================
    #endregion
    #region public methods

    #endregion
    #region private methods

    #endregion
}
