/*
 * Runs the oven step. Start shows unbaked cakes tinted by flavour and leaves the oven off.
 * RemoveGlass then lets the player drag the tray. OnOffBtnCallBack switches the oven on or off:
 * switching on shows baked cakes and starts the bar arrow tween. Switching off, or a Burned call,
 * stops the oven and shows one of three status textures. The choice comes from the GameManager
 * flags notBaked, baked and burned, which this class only reads.
 */
using UnityEngine;

public class BakingPanel : BasePanel {

	
	public UITexture[] tableCakes;
	public GameObject On;
	public GameObject Off;
	public GameObject barArrow;
	public GameObject glass;
	/// <summary>
	/// Index 0 is the not-baked status, index 1 is baked and index 2 is burned.
	/// </summary>
	public Texture[] statusTextures;
	public UITexture status;
	public GameObject[] barItems;
	public GameObject nextButton;
	public GameObject glassgesture;
	public GameObject tray;
	public GameObject trayGesture;

	public GameObject buttonGuesture;
	public Color[] FlavourColors;
	public ParticleEmitter smokeParticle;
	// Use this for initialization
	void Start () 
	{
		GoogleAnalytics.LogScreenView("Baking Screen");
		// The smoke particles stay off until the oven is switched on.
		smokeParticle.emit = false;
		glassgesture.SetActive(true);
		trayGesture.SetActive(false);
		for(int i =0;i<tableCakes.Length;i++)
		{
			tableCakes[i].mainTexture = (Texture) Resources.Load("CakeNotBaked/"+GameManager.Instance.flavourNumber);
			tableCakes[i].MakePixelPerfect();
			// Indexed by flavourNumber, the same number that picks the CakeNotBaked and CakeBaked
			// textures.
			tableCakes[i].color = FlavourColors[GameManager.Instance.flavourNumber];
		}
		// OnState false means the next on/off press takes the switch-on branch.
		GameManager.Instance.OnState = false;
		
	}
	public void RemoveGlass()
	{
		SoundManager.Instance.PlayBlenderButtonSound();
		glassgesture.SetActive(false);
		glass.GetComponent<TweenRotation>().PlayForward();
		// Once the glass is removed its collider is turned off and the tray's collider and drag
		// are turned on, so the tray can only be moved after this call.
		glass.GetComponent<BoxCollider>().enabled = false;
		tray.GetComponent<BoxCollider>().enabled = true;
		tray.GetComponent<UIDragObject>().enabled = true;
		trayGesture.SetActive(true);
	}
	public void OnNextButtonClick()
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.AddOnPanel);
	}

	public void Burned()
	{
		// Stops the oven the same way the off branch below does. The flags are tested in order
		// (notBaked, then baked, then burned) and the first true one wins. If none is set, the
		// status keeps its previous texture.
		smokeParticle.emit = false;
		status.gameObject.SetActive(true);

		status.gameObject.GetComponent<TweenScale>().ResetToBeginning();
		status.gameObject.GetComponent<TweenRotation>().ResetToBeginning();
		
	
		status.gameObject.GetComponent<TweenScale>().PlayForward();
		status.gameObject.GetComponent<TweenRotation>().PlayForward();
		
		 Off.SetActive(false);
		 On.SetActive(true);
		GameManager.Instance.OnState = false;
		barArrow.GetComponent<TweenPosition>().enabled=false;

		if(GameManager.Instance.notBaked) 
		{
			buttonGuesture.SetActive(true);
			status.mainTexture = statusTextures[0];
			// Unlike the off-button path, this path also hides the next button for a not-baked or
			// burned result.
			nextButton.gameObject.SetActive(false);
			
			SoundManager.Instance.StopInGameLoop();
		}
		else if(GameManager.Instance.baked) 
		{
			
			SoundManager.Instance.StopInGameLoop();
			EmitShineParticles.Instance.EmitTheParticles();
			status.mainTexture = statusTextures[1];
			nextButton.gameObject.SetActive(true);
			
		}
		else if(GameManager.Instance.burned) 
		{
			buttonGuesture.SetActive(true);
			status.mainTexture = statusTextures[2];
			nextButton.gameObject.SetActive(false);
			
			
			
			SoundManager.Instance.StopInGameLoop();
		}
	
	}
	public void OnOffBtnCallBack () 
	{
		SoundManager.Instance.PlayButtonPlopSound();
		if(!GameManager.Instance.OnState) 
		{
			smokeParticle.emit = true;
			buttonGuesture.SetActive(false);
			for(int i =0;i<tableCakes.Length;i++)
			{
				// The cakes switch to the baked texture as soon as the oven starts, whatever the
				// final result turns out to be.
				tableCakes[i].mainTexture = (Texture) Resources.Load("CakeBaked/"+GameManager.Instance.flavourNumber);
				tableCakes[i].MakePixelPerfect();

				tableCakes[i].gameObject.GetComponent<TweenPosition>().ResetToBeginning();
				tableCakes[i].gameObject.GetComponent<TweenPosition>().PlayForward();
			}

			
			// Requires barItems to hold at least three elements. Their colliders turn on only
			// while baking.
			barItems[0].GetComponent<BoxCollider>().enabled=true;
			barItems[1].GetComponent<BoxCollider>().enabled=true;
			barItems[2].GetComponent<BoxCollider>().enabled=true;
			Off.SetActive(true);
			On.SetActive(false);
			GameManager.Instance.OnState = true;

			// Restarts the bar arrow from its starting position on every bake. Stopping the oven
			// disables this tween and freezes the arrow where it is.
			barArrow.GetComponent<TweenPosition>().ResetToBeginning();
			barArrow.GetComponent<TweenPosition>().PlayForward();
			
			status.gameObject.SetActive(false);
			SoundManager.Instance.PlayOvenSound();
		}
		else
		{
			
			SoundManager.Instance.StopInGameLoop();
			smokeParticle.emit = false;
			status.gameObject.SetActive(true);
			

			status.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			status.gameObject.GetComponent<TweenRotation>().ResetToBeginning();
			
			
			status.gameObject.GetComponent<TweenScale>().PlayForward();
			status.gameObject.GetComponent<TweenRotation>().PlayForward();
			
			Off.SetActive(false);
			On.SetActive(true);
			GameManager.Instance.OnState = false;	
			barArrow.GetComponent<TweenPosition>().enabled=false;
			if(GameManager.Instance.notBaked) 
			{
				buttonGuesture.SetActive(true);

				SoundManager.Instance.StopInGameLoop();
				
				status.mainTexture = statusTextures[0];
			}
			else if(GameManager.Instance.baked) 
			{
				SoundManager.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();
				
				// After a good bake both switch colliders are disabled, so the oven cannot be
				// restarted.
				Off.gameObject.GetComponent<BoxCollider>().enabled = false;
				On.gameObject.GetComponent<BoxCollider>().enabled = false;
				
				status.mainTexture = statusTextures[1];
				nextButton.gameObject.SetActive(true);
			}
			else if(GameManager.Instance.burned) 
			{
				buttonGuesture.SetActive(true);
				
				SoundManager.Instance.StopInGameLoop();
				
				status.mainTexture = statusTextures[2];
			}
		
		}

	}
}
