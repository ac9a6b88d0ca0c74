using UnityEngine;

/// <summary>
/// Drives the sauce and cheese step: the next button appears only once a sauce has been shown and
/// the cheese has been confirmed.
/// </summary>
public class SauceScreen : BasePanel
{
		public UITexture pizzaBase;												//base sprite
		public UITexture pizzaDough;											//dough sprite
		public UITexture pizzaSauce;											//sauce sprite
		public UITexture pizzacheese;											//cheese sprite
	
	/// <summary>
	/// Index of the sauce texture the next tap shows; cycles 0, 1, 2, 3 and back to 0.
	/// </summary>
	private int sauceNumber;

	//sauce screen
	public GameObject cheesePanel;											//cheese panel
	public BoxCollider cheeseButton;										//cheese panel toggle button
	private bool isCheeseCompleted;											//is cheese sprite applied
	private bool isSauceCompleted;											//is sauce sprite applied

	public GameObject nextButton;											//next button
	private int sauceClickCount;

	public GameObject sauceGesture;											//gesture for sauce;

		private void Start ()
	{
				GoogleAnalytics.LogScreenView ("Sauce Applying Screen");

				sauceClickCount = 0;

				// Dough and cheese offsets depend on the character number; any other value leaves
				// the positions from the scene.
				if (GameManager.Instance.characterNumber == 0) {
						pizzaDough.transform.localPosition = new Vector3 (-7f, -4f, 0f);
						pizzacheese.transform.localPosition = new Vector3 (0f, 0f, 0f);
				} else if (GameManager.Instance.characterNumber == 1) {
						pizzaDough.transform.localPosition = new Vector3 (0f, 0f, 0f);
						pizzacheese.transform.localPosition = new Vector3 (0f, 60f, 0f);
				} else if (GameManager.Instance.characterNumber == 2) {
						pizzaDough.transform.localPosition = new Vector3 (0f, 0f, 0f);
						pizzacheese.transform.localPosition = new Vector3 (0f, 21f, 0f);
				} else if (GameManager.Instance.characterNumber == 3) {
						pizzaDough.transform.localPosition = new Vector3 (0f, 0f, 0f);
						pizzacheese.transform.localPosition = new Vector3 (0f, 0f, 0f);
				}

		//change base sprite according to selected character
		pizzaBase.mainTexture = Resources.Load <Texture> ("MouldFilling/" + GameManager.Instance.characterNumber + "/base");
		// Each texture is resized to its native pixel size after loading, so the artwork sets the
		// sprite size rather than the scene.
		pizzaBase.MakePixelPerfect ();

		//change dough sprite according to selected character
		pizzaDough.mainTexture = Resources.Load <Texture> ("MouldFilling/" + GameManager.Instance.characterNumber + "/dough");
		pizzaDough.MakePixelPerfect ();

		//change sauce sprite according to selected character
		pizzaSauce.mainTexture = Resources.Load <Texture> ("SauceItems/" + GameManager.Instance.characterNumber + "/0");
		pizzaSauce.MakePixelPerfect ();

		//change cheese sprite according to selected character
		pizzacheese.mainTexture = Resources.Load <Texture> ("SauceItems/" + GameManager.Instance.characterNumber + "/cheese");
		pizzacheese.MakePixelPerfect ();

		//set default sauce item to 0
		sauceNumber = 0;

		//reset completion bools
		isCheeseCompleted = false;
		isSauceCompleted = false;

		//initialize with null
		GameManager.Instance.sauceName = null;
		}

		//sauce switch button on click
	public void OnSauceButton ()
		{
				sauceClickCount ++;

				// The gesture hint hides from the third tap onwards, so it stays visible for the
				// first two.
				if(sauceClickCount > 2)
				{
						sauceGesture.SetActive(false);
				}

				//click sound
				SoundManager.Instance.PlayButton1ClickSound ();

				//sauce is completed
				isSauceCompleted = true;

				//switch sauce textures acording to item
				pizzaSauce.gameObject.SetActive (true);
				// The first tap shows sauce 0, the same texture loaded in Start, and stores "0" as
				// the sauce name.
				pizzaSauce.mainTexture = Resources.Load <Texture> ("SauceItems/" + GameManager.Instance.characterNumber + "/" + sauceNumber);
				pizzaSauce.MakePixelPerfect ();
				GameManager.Instance.sauceName = "" + sauceNumber;

				//reset scale tween every time
				pizzaSauce.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				pizzaSauce.gameObject.GetComponent<TweenScale> ().PlayForward ();

		//start emitting the stars
		EmitShineParticles.Instance.EmitTheParticles ();
				
				//increment sauce counter
				sauceNumber++;
				if (sauceNumber > 3) {
						sauceNumber = 0;
				}

				//if both cheese and sauce been done
				if (isCheeseCompleted && isSauceCompleted) {
						//show next button
						nextButton.SetActive (true);
				}
		}

	public void OnCheeseButton()
	{
		//stop in game loop sound
		SoundManager.Instance.StopInGameLoop ();

				// The cheese button is disabled after one press, so the cheese panel can only be
				// opened once per screen.
				cheeseButton.gameObject.GetComponent<TweenScale> ().enabled = false;
				cheesePanel.SetActive (true);
				cheeseButton.enabled = false;
		}

		public void ScaleDownGridItem (GameObject item)
	{
		item.transform.localScale = new Vector3 (1, 1, 1);
	}

	/// <summary>
	/// Completes the cheese half of the rule; either this or the sauce tap can be the one that
	/// shows the next button.
	/// </summary>
	public void CheeseConfirmation ()
	{
				isCheeseCompleted = true;
				if (isCheeseCompleted && isSauceCompleted) {
						nextButton.SetActive (true);
			}
	}

	public void OnNextButtonClicked ()
	{
				SoundManager.Instance.PlayButton1ClickSound ();

				//push the topping screen
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.ToppingScreen);
		}
}
