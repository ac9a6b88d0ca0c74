/*
 * Builds the finished drink-and-food scene from the choices stored on GameManager. Start loads
 * each texture from Resources by its stored name and resizes it to native size. It then moves the
 * umbrella, straw, fruit slice and juice to offsets fixed for each glass, and places the burger by
 * its name. The handlers play a click and navigate, share or open more apps. SharingButton swaps
 * the button row for the logos, and a timed OnButtonEnable call swaps them back.
 */
using UnityEngine;

public class FinalPanel : BasePanel
{
    public UITexture glassTexture;
    public UITexture juiceTexture;
    public UITexture umbrellaTexture;
    public UITexture glassFruitTexture;
    public UITexture strawTexture;
    public UITexture burgerTexture;
    public UITexture FriesTexture;
    public UITexture cupCakeTexture;
    /// <summary>
    /// Tints for the juice, indexed by GameManager.fruitNumber. The array must be longer than any
    /// fruit number in use.
    /// </summary>
    public Color[] fruitColors;

    //new for share button
     public GameObject buttons;
	public GameObject logos;

	// Use this for initialization
	void Start () {
        // Glass and juice textures load only when a glass name is set. Otherwise they keep
        // whatever texture the scene gave them.
        if (GameManager.Instance.glassName != null)
        {
            glassTexture.mainTexture = Resources.Load("DecorationScreenItems/Glass/" + GameManager.Instance.glassName) as Texture;
            // MakePixelPerfect sizes the widget to its texture. The fixed positions below are laid
            // out for those native sizes.
            glassTexture.MakePixelPerfect();
            juiceTexture.mainTexture = Resources.Load("DecorationScreenItems/juice/" + GameManager.Instance.glassName) as Texture;
            juiceTexture.MakePixelPerfect();
        }

        // Index lookup: if fruitNumber is outside fruitColors, this throws and the rest of Start
        // does not run.
        juiceTexture.color = fruitColors[GameManager.Instance.fruitNumber];
        umbrellaTexture.mainTexture = Resources.Load("DecorationScreenItems/Umbrella/" + GameManager.Instance.umbrellaName) as Texture;
        umbrellaTexture.MakePixelPerfect();
        glassFruitTexture.mainTexture = Resources.Load("DecorationScreenItems/FruitSlices/" + GameManager.Instance.glassFruitName) as Texture;
        glassFruitTexture.MakePixelPerfect();
        strawTexture.mainTexture = Resources.Load("DecorationScreenItems/Straws/" + GameManager.Instance.strawName) as Texture;
        strawTexture.MakePixelPerfect();
        // Each glass name "0" to "7" has its own hand-placed offsets for the four pieces. Any
        // other name, null included, matches no branch and leaves the scene's positions. The test
        // is string equality, so "00" would not match "0".
        if (GameManager.Instance.glassName == "0")
        {
            umbrellaTexture.transform.localPosition = new Vector3(-62, 179, 0);
            strawTexture.transform.localPosition = new Vector3(68, 170, 0);
            glassFruitTexture.transform.localPosition = new Vector3(60, 191, 0);
            juiceTexture.transform.localPosition = new Vector3(0, 67, 0);
        }
        else if (GameManager.Instance.glassName == "1")
        {
            umbrellaTexture.transform.localPosition = new Vector3(-54.5f, 196.4f, 0);
            strawTexture.transform.localPosition = new Vector3(66, 174, 0);
            glassFruitTexture.transform.localPosition = new Vector3(60.6f, 210.2f, 0);
            juiceTexture.transform.localPosition = new Vector3(2, 86, 0);
        }
        else if (GameManager.Instance.glassName == "2")
        {
            umbrellaTexture.transform.localPosition = new Vector3(-59.5f, 176.6f, 0);
            strawTexture.transform.localPosition = new Vector3(78, 99, 0);
            glassFruitTexture.transform.localPosition = new Vector3(83.1f, 181.1f, 0);
            juiceTexture.transform.localPosition = new Vector3(-1, -5, 0);
        }
        else if (GameManager.Instance.glassName == "3")
        {
            // Glasses "3" to "7" share the straw position (66, 193); only the umbrella, slice and
            // juice offsets differ between them.
            umbrellaTexture.transform.localPosition = new Vector3(-94.2f, 187.7f, 0);
            strawTexture.transform.localPosition = new Vector3(66, 193, 0);
            glassFruitTexture.transform.localPosition = new Vector3(120.3f, 190.4f, 0);
            juiceTexture.transform.localPosition = new Vector3(2.6f, 106.3f, 0);
        }
        else if (GameManager.Instance.glassName == "4")
        {
            umbrellaTexture.transform.localPosition = new Vector3(-31.3f, 208.7f, 0);
            strawTexture.transform.localPosition = new Vector3(66, 193, 0);
            glassFruitTexture.transform.localPosition = new Vector3(40.7f, 219.1f, 0);
            juiceTexture.transform.localPosition = new Vector3(3, 69.4f, 0);
        }
        else if (GameManager.Instance.glassName == "5")
        {
            umbrellaTexture.transform.localPosition = new Vector3(-44.3f, 204, 0);
            strawTexture.transform.localPosition = new Vector3(66, 193, 0);
            glassFruitTexture.transform.localPosition = new Vector3(50.6f, 218.1f, 0);
            juiceTexture.transform.localPosition = new Vector3(-0.9f, 55, 0);
        }
         else if (GameManager.Instance.glassName == "6")
        {
            umbrellaTexture.transform.localPosition = new Vector3(-28.2f, 205.9f, 0);
            strawTexture.transform.localPosition = new Vector3(66, 193, 0);
            glassFruitTexture.transform.localPosition = new Vector3(53.1f, 211.7f, 0);
            juiceTexture.transform.localPosition = new Vector3(3.2f, 59, 0);
        }
        else if (GameManager.Instance.glassName == "7")
        {
            umbrellaTexture.transform.localPosition = new Vector3(-49.4f, 211.5f, 0);
            strawTexture.transform.localPosition = new Vector3(66, 193, 0);
            glassFruitTexture.transform.localPosition = new Vector3(90, 211, 0);
            juiceTexture.transform.localPosition = new Vector3(-4, 12, 0);
        }

        burgerTexture.mainTexture = Resources.Load("OtherFoodScreenItem/burgers/" + GameManager.Instance.burgerName) as Texture;
        burgerTexture.MakePixelPerfect();
        // Burger "1" sits higher, at y 95; every other burger uses y 56.
        if (GameManager.Instance.burgerName == "1")
        {
            burgerTexture.transform.localPosition = new Vector3(-30, 95, 0);
        }
        else
        {
            burgerTexture.transform.localPosition = new Vector3(-30, 56, 0);
        }
        FriesTexture.mainTexture = Resources.Load("OtherFoodScreenItem/fries/" + GameManager.Instance.friesName) as Texture;
        FriesTexture.MakePixelPerfect();
        cupCakeTexture.mainTexture = Resources.Load("OtherFoodScreenItem/cupcakes/" + GameManager.Instance.cupCakeName) as Texture;
        cupCakeTexture.MakePixelPerfect();

        // The bonus sound plays only after every texture and position is set.
        SoundManager.Instance.PlayDailyBonusSound();
	}
	void ShowAd()
	{
		AdvertisementManager.Instance.HideBannerAd ();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);
	}
	/// <summary>
	/// Only the home path hides the banner ad; play again and share leave it as it is.
	/// </summary>
	public void OnHomeButtonClick()
	{
		AdvertisementManager.Instance.HideBannerAd ();
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void OnPlayAgainButton()
	{
		SoundManager.Instance.PlayButtonClickSound();
		// Returns to GameSelection, so the player picks a new game rather than repeating this one.
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.GameSelection);
	}

	public void SharingButton()
	{
		SoundManager.Instance.PlayButtonClickSound();
		NativeShareTest.Instance.OnShare();
		// The button row is hidden and the logos shown straight after the share call; 0.7 s later
		// OnButtonEnable reverses both.
		buttons.SetActive(false);
		logos.SetActive(true);
		// Invoke finds the method by its string name, so renaming OnButtonEnable stops the buttons
		// coming back without any compile error.
		Invoke ("OnButtonEnable", 0.7f);
	}
	void OnButtonEnable(){
		buttons.SetActive ( true );
		logos.SetActive (false);
	}
	public void MoreGames()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameManager.Instance.ShowMoreApps();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
