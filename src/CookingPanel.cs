/*
 * Runs the baking step and then the final eating screen for the pizza that was built earlier.
 * Start loads each layer's texture from Resources using GameManager's base number and chosen
 * topping names. It then schedules a cross-fade from raw to cooked dough and cheese, which runs
 * until StopCooking ends it at ten seconds and shows the next button. NextButtonClicked hides the
 * kitchen and schedules three timed steps in order: TakeImage grabs the screen into tex,
 * callEating hands that texture to the eating paint component, and ActiveFinalScreen shows the
 * final panel.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class CookingPanel : BasePanel {

	public UITexture pizzaBase;
	public UITexture pizzaDough;
	public UITexture pizzaCookedDough;
	public UITexture pizzaSauce;

	public UITexture cheese;
	public UITexture capsicum;
	public UITexture tomatoes;
	public UITexture mushroom;
	public UITexture olives;
	public UITexture corn;
	public UITexture pineapple;
	public UITexture meat;
	public UITexture uncookedCheese;
	public TweenScale fire;
	public UITexture bg;
	public Texture otherBg;
	public TweenAlpha transitionPanel;
	public GameObject progressBar;
	public GameObject nextButton;
	public GameObject finalScreenPanel;
	/// <summary>
	/// Texture the eating paint currently shows; it is kept so that the previous capture can be
	/// destroyed before a new one replaces it.
	/// </summary>
	private Texture2D pizzaImage;
	public unitycoder_EatingPaint.EatingPaint eatingPaint;
	public GameObject thingsToOff;
	public GameObject settings;
	public UITexture plate;
	/// <summary>
	/// ActiveFinalScreen uses entries 0 and 1, so this array needs at least two emitters.
	/// </summary>
	public ParticleEmitter[] finalScreenParticle;

	/// <summary>
	/// These three tweens are switched on in NextButtonClicked, and enabling a tween starts it
	/// playing, so they start only after the next button is pressed.
	/// </summary>
	public TweenPosition PostoOn;
	public TweenScale ScaltoOn;
	public TweenRotation RottoOff;

	public GameObject finalP;

	public GameObject plateFire;

	/// <summary>
	/// Every texture path is built from characterNumber, so for base 2 the raw dough comes from
	/// CookingItems/2/uncookedDough. A path with no asset gives a null texture.
	/// </summary>
	private void Start() {
		GoogleAnalytics.LogScreenView("Baking Screen");
		eatingPaint.enabled = false;
		//Change Cheese Position according to base
		if (GameManager.Instance.characterNumber == 0) {
			// Cheese offsets for base 0; bases 1 to 3 follow. Any other number leaves both cheese
			// layers where the scene placed them.
			cheese.transform.localPosition = new Vector3(0, 10, 0);
			uncookedCheese.transform.localPosition = new Vector3(15, 11, 0);
		}
		else if (GameManager.Instance.characterNumber == 1) {
			cheese.transform.localPosition = new Vector3(14, 63, 0);
			uncookedCheese.transform.localPosition = new Vector3(20, -5, 0);
		}
		else if (GameManager.Instance.characterNumber == 2) {
			cheese.transform.localPosition = new Vector3(0, 21, 0);
			uncookedCheese.transform.localPosition = new Vector3(0, 0, 0);
		}
		else if (GameManager.Instance.characterNumber == 3) {
			cheese.transform.localPosition = new Vector3(0, 8, 0);
			uncookedCheese.transform.localPosition = new Vector3(0, 0, 0);
		}
		// The plate and pizzaBase get the same base texture; the plate copy is switched on later
		// by ActiveFinalScreen.
		plate.mainTexture= Resources.Load("CookingItems/" +GameManager.Instance.characterNumber + "/base", typeof(Texture)) as Texture;
		pizzaBase.mainTexture= Resources.Load("CookingItems/" +GameManager.Instance.characterNumber + "/base", typeof(Texture)) as Texture;
		pizzaBase.MakePixelPerfect();

		pizzaDough.mainTexture= Resources.Load("CookingItems/" +GameManager.Instance.characterNumber + "/uncookedDough", typeof(Texture)) as Texture;
		pizzaDough.MakePixelPerfect();

		//cookedDough
		pizzaCookedDough.mainTexture = Resources.Load("CookingItems/" +GameManager.Instance.characterNumber + "/cookedDough", typeof(Texture)) as Texture;
		pizzaCookedDough.MakePixelPerfect();
		
		// MeltCheese fades this layer in while the cheese layer fades out.
		uncookedCheese.mainTexture = Resources.Load("CookingItems/" +GameManager.Instance.characterNumber + "/CookedCheese", typeof(Texture)) as Texture;
		uncookedCheese.MakePixelPerfect();

		pizzaSauce.mainTexture= Resources.Load("SauceItems/" +GameManager.Instance.characterNumber + "/" +GameManager.Instance.sauceName, typeof(Texture)) as Texture;
		pizzaSauce.MakePixelPerfect();
		
		cheese.mainTexture= Resources.Load("SauceItems/"+GameManager.Instance.characterNumber+"/cheese", typeof(Texture))as Texture;	
		cheese.MakePixelPerfect();
		
		capsicum.mainTexture= Resources.Load("Topping/"+GameManager.Instance.characterNumber+"/capsicum/"+GameManager.Instance.capsicumName, typeof(Texture))as Texture;	
		capsicum.MakePixelPerfect();
		tomatoes.mainTexture= Resources.Load("Topping/"+GameManager.Instance.characterNumber+"/tomatoes/"+GameManager.Instance.tomatoName, typeof(Texture))as Texture;	
		tomatoes.MakePixelPerfect();
		mushroom.mainTexture= Resources.Load("Topping/"+GameManager.Instance.characterNumber+"/Mashrooms/"+GameManager.Instance.mushroomsName, typeof(Texture))as Texture;	
		mushroom.MakePixelPerfect();
		olives.mainTexture= Resources.Load("Topping/"+GameManager.Instance.characterNumber+"/olives/"+GameManager.Instance.olivesName, typeof(Texture))as Texture;	
		olives.MakePixelPerfect();
		corn.mainTexture	= Resources.Load("Topping/"+GameManager.Instance.characterNumber+"/corn/"+GameManager.Instance.cornName, typeof(Texture))as Texture;	
		corn.MakePixelPerfect();
		pineapple.mainTexture =Resources.Load("Topping/"+GameManager.Instance.characterNumber+"/pineapple/"+GameManager.Instance.pineapleName, typeof(Texture))as Texture;	
		pineapple.MakePixelPerfect();
		meat.mainTexture = Resources.Load("Topping/"+GameManager.Instance.characterNumber+"/meat/"+GameManager.Instance.meatName, typeof(Texture))as Texture;
		meat.MakePixelPerfect();
		
		// MeltCheese starts after 1 s and repeats every 0.1 s until StopCooking cancels it at 10
		// s, so it runs about 90 times. At 0.015 per call, an alpha change of 1.0 takes about 67
		// calls, which is roughly 6.7 s into the cooking.
		InvokeRepeating("MeltCheese", 1f, 0.1f);
		Invoke("StopCooking", 10f);
		Invoke("StartSound", 1f);
	}
	
	void StartSound()
	{
		SoundManager.Instance.PlayCookingSound();
	}
	
	/// <summary>
	/// Each pair moves by equal and opposite steps, so the raw layer fades out at the same rate as
	/// its cooked layer fades in.
	/// </summary>
	void MeltCheese() {
		cheese.alpha-=0.015f;
		uncookedCheese.alpha+=0.015f;
		pizzaDough.alpha-=0.015f;
		pizzaCookedDough.alpha+=0.015f;
	}

	void StopCooking() {
		//stop sfx
		SoundManager.Instance.StopInGameLoop();
		// CancelInvoke with no argument stops every pending Invoke on this component, which ends
		// the MeltCheese repetition.
		CancelInvoke();
		fire.enabled = false;
		nextButton.SetActive(true);
	}
	
	/// <summary>
	/// Waits for the end of the frame so that ReadPixels copies the fully rendered image, then
	/// keeps the result in tex for callEating.
	/// </summary>
	IEnumerator captureScreen()
	{
		yield return new WaitForEndOfFrame();
		//Create a Texture the size of the screen
		float width = GetComponent<UIPanel> ().width;
		float height = GetComponent<UIPanel> ().height;
		// The size comes from the UIPanel, not the screen, and the read starts at the bottom-left
		// pixel, so the capture covers a panel-sized region from that corner.
		tex = new Texture2D((int)width , (int)height, TextureFormat.ARGB32, false);
		tex.ReadPixels(new Rect(0, 0, (int)width, (int)height), 0, 0);
		tex.Apply();
	}
	
	public void NextButtonClicked()
	{
		//sfx
		SoundManager.Instance.StopInGameLoop();
		SoundManager.Instance.PlayButton1ClickSound();
		// ResetToBeginning before PlayForward replays the transition fade from its start, even if
		// it has already run.
		transitionPanel.ResetToBeginning();
		transitionPanel.PlayForward();
		fire.gameObject.SetActive(false);
		progressBar.gameObject.SetActive(false);
		bg.mainTexture = null;
		nextButton.SetActive(false);
		
		if (settings) {
			settings.SetActive(false);
		}
		
		PostoOn.enabled = true;
		ScaltoOn.enabled = true;
		RottoOff.enabled = true;
		
		finalP.SetActive(true);
		plateFire.SetActive(false);
		pizzaBase.transform.localPosition=new Vector3(0,-49,0);
		// The delays fix the order: capture at 1.2 s, hand-off at 1.3 s, final screen at 2 s.
		// callEating reads tex, so it has to run after TakeImage's capture has finished.
		Invoke ("TakeImage", 1.2f);
		Invoke("ActiveFinalScreen", 2f);
		Invoke("callEating", 1.3f);
	}
	
	/// <summary>
	/// Swaps the captured screen in as the eating paint texture and destroys the earlier capture it
	/// held. It then reinitialises the paint component and reloads its brush so that it works on
	/// the new image.
	/// </summary>
	void callEating()
	{
		if(pizzaImage != null)
		{
			Destroy(pizzaImage);
		}
		
		pizzaImage = tex; 
		
		eatingPaint.GetComponent<Renderer>().material.mainTexture = pizzaImage;
		eatingPaint.gameObject.GetComponent<unitycoder_EatingPaint.EatingPaint>().InitializeEverything();
		eatingPaint.gameObject.GetComponent<unitycoder_EatingPaint.EatingPaint>().ReadCurrentCustomBrush();
		
		float width = GetComponent<UIPanel> ().width;
		float height = GetComponent<UIPanel> ().height;
		// The x scale is 720 times width over height, so the quad keeps the panel's aspect ratio
		// at a height of 720; for example, a 1280 by 720 panel gives 720 / 0.5625 = 1280.
		eatingPaint.transform.localScale = new Vector3 ((int)(720f / (height / width)), 720, 1);
		eatingPaint.enabled = true;
		EmitCelebrationParticle.Instance.EmitTheParticles();
	}

	/// <summary>
	/// Written by captureScreen and read by callEating.
	/// </summary>
	Texture2D tex;
	
	void TakeImage()
	{
		StartCoroutine(captureScreen());
	}
	
	/// <summary>
	/// Runs last, after the eating texture is in place; callEating already enabled eatingPaint at
	/// 1.3 s.
	/// </summary>
	void ActiveFinalScreen()
	{
		eatingPaint.enabled = true;
		plate.gameObject.SetActive(true);
		finalScreenPanel.SetActive(true);
		thingsToOff.SetActive(false);
		finalScreenParticle[0].emit = true;
		finalScreenParticle[1].emit = true;
	}
	
	void ShowAd() {
		AdvertisementManager.Instance.HideBannerAd ();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);
	}
	
	public void HomeButtonClicked()
	{
		Debug.Log ("Home");
		SoundManager.Instance.PlayButton1ClickSound ();
		
		AdvertisementManager.Instance.HideBannerAd ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}
	
	public void MoreGamesClicked() {
		SoundManager.Instance.PlayButton1ClickSound ();
		GameManager.Instance.ShowMoreApps ();
	}
	
	public void SharingClicked()
	{
		SoundManager.Instance.PlayButton1ClickSound ();
		NativeShareTest.Instance.OnShare ();
	}
}
