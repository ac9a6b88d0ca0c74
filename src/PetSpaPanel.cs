using UnityEngine;

public class PetSpaPanel : BasePanel {
    public UITexture[] screenObjects;
    public GameObject finalPanel;
    public GameObject [] objToOff;
	// Use this for initialization
	void Start () {
        SoundManager.Instance.PlaySalonBackgroundSound();
        GoogleAnalytics.LogScreenView("Spa Screen");
        // Every screen object starts tinted gray.
        for(int i =0;i<screenObjects.Length;i++)
        {
            screenObjects[i].color = Color.gray;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Shows the final panel inside this screen and turns off the objects listed in objToOff.
    /// </summary>
    public void OnNextButtonClicked()
    {
        SoundManager.Instance.PlayButton1ClickSound();
        finalPanel.SetActive(true);
        foreach (GameObject G in objToOff)
        {
            G.SetActive(false);
        }
    }

    // The sponge and the second shower send these upwards as their step ends: the named step's
    // screen object lights up and shows, and the pet's ears and tail move.
    public Animation catEars, catTail, dogEars, dogTail;
    void EnableNextItemFirstScene(string item)
    {
        foreach (UITexture T in screenObjects)
            if (T.name == item) { T.color = Color.white; T.gameObject.SetActive(true); }
    }
    void startCatEars() { catEars.Play(); }
    void StartCatTailMovement() { catTail.Play(); }
    void DogEarsMovement() { dogEars.Play(); }
    void DogTailMovement() { dogTail.Play(); }
}
