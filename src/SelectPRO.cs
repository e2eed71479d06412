/*
 * Carousel for picking a level. One entry of items is shown at a time, and levelIndex tracks it,
 * wrapping around at both ends. Load hands that index to GamePRO.Open, so items must be ordered
 * like GamePRO.levels, and it swaps the select container for the game container. Close reverses
 * the swap and closes the level.
 */
using UnityEngine;

public class SelectPRO : MonoBehaviour {
    public static SelectPRO Instance;
	public GameObject selectContainer;
	public GameObject gameContainer;

	public GameObject[] items;

	int levelIndex;
	int maxIndex;
	int prevIndex;

	#region unity methods
	//==============================================================
	void Awake () 
	{
        Instance      = this;
        // levelIndex starts at 0, which matches the item activated on the next line.
        maxIndex      = items.Length - 1;
        items [0].SetActive(true);//first item is active;
	}
	
	void Start () {
        ShowSelect();
    }	
	
    void Update () {}
	//==============================================================
	#endregion

    #region UI methods
    public void SwitchLeft() {
        prevIndex                 = levelIndex;
        // With three items, moving left from 0 wraps to 2; moving right from 2 wraps back to 0.
        if (levelIndex == 0) {
            levelIndex            = maxIndex;
        } else {
            levelIndex--;
        }
        items[prevIndex].SetActive(false);
        items[levelIndex].SetActive(true);
    }

    public void SwitchRight() {
        prevIndex                 = levelIndex;
        items[levelIndex].SetActive(false);
        if (levelIndex == maxIndex) {
            levelIndex            = 0;
        } else {
            levelIndex++;
        }
        items[prevIndex].SetActive(false);
        items[levelIndex].SetActive(true);
    }

    public void ShowSelect() {
        selectContainer.SetActive(true);
        gameContainer.SetActive(false);
    }

    public void CloseSelect() {
        selectContainer.SetActive(false);
        gameContainer.SetActive(true);
    }

    public void Load() {
        GamePRO.Instance.Open(levelIndex);
        CloseSelect();
    }

    public void Close() {
        ShowSelect();
        GamePRO.Instance.Close();
    }
    #endregion
}
