/*
 * Runs the grilling screen as a chain of timed steps. The coil step is enabled first; after that,
 * EnableCoilNextItem is called with "MatchBox", "Steak" or "Next" to reveal each stage. Pressing
 * the match box starts timed fades that end in the "Steak" step. The steak step slides in the
 * spatula and steak, then fills the progress bar once, flips and spins the steak, fills it again,
 * and finally shows the next button. Every hop uses Invoke or InvokeRepeating by method name
 * string, so each renamed method breaks its step silently.
 */
using UnityEngine;

public class GrillingScreen2 : BasePanel {

	public GameObject coil;
	public GameObject coilsGesture;
	public GameObject matchStcik;
	public GameObject fire;
	public GameObject firedPAn;
	public GameObject matchBox;
	public GameObject matchBoxGuesture;
	public GameObject coilscontainer;
	public GameObject spectula;
	public GameObject steak;
    public GameObject progressBar;
    private bool isProgressBar;
    public TweenAlpha uncookedStake;
    public TweenAlpha cookedStake;
    public Texture[] differentSteakes;
    public UITexture steakUITexture;
	public GameObject nextButton;
	public GameObject particle;
	// Use this for initialization
	void Start () {
        EnableCoilNextItem("coil");
        isProgressBar = false;
        // selectedIndex picks the raw steak picture; it must lie inside differentSteakes.
        steakUITexture.mainTexture = differentSteakes[GameManager.Instance.selectedIndex];
        GoogleAnalytics.LogScreenView("Grilling Screen");
	}

    public void EnableCoilNextItem(string itemName)
    {
        if (itemName == "coil")
        {
			coilsGesture.SetActive(true);
            coil.gameObject.GetComponent<BoxCollider>().enabled = true;
            coil.gameObject.GetComponent<UIDragObject>().enabled = true;
        }
        else if (itemName == "MatchBox")
        {

            matchBox.SetActive(true);
            matchBoxGuesture.SetActive(true);
        }
        else if (itemName == "Steak")
        {
            spectula.SetActive(true);
            steak.SetActive(true);
            // GetComponents returns the TweenPosition components in their order on the object.
            // Index 0 is the spatula's slide in and out, and index 1 is the flip motion used
            // later; reordering the components swaps these roles.
            spectula.gameObject.GetComponents<TweenPosition>()[0].PlayForward();
            steak.gameObject.GetComponent<TweenPosition>().PlayForward();
            Invoke("SendSpectulaBackFirstTime", 1.1f);
        }
        else if (itemName == "Next")
        {
            nextButton.SetActive(true);
			// Turning emit off stops new particles but leaves the button shown.
			particle.gameObject.GetComponent<ParticleEmitter>().emit = false;
        }
        
    }

    void SendSpectulaBackFirstTime()
    {
        spectula.gameObject.GetComponents<TweenPosition>()[0].PlayReverse();
        //baking progressbar
        if (!isProgressBar)
        {
            progressBar.transform.parent.gameObject.SetActive(true);
            progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
            isProgressBar = true;
        }
        SoundManager.Instance.PlaycookingSound();

        // Every 0.02 s the bar gains 0.005, so it passes 0.999 after about 200 ticks, roughly 4 s
        // of cooking.
        InvokeRepeating("FillProgressBar", 0.001f, 0.02f);
    }
    void FillProgressBar()
    {
        progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
        if (progressBar.gameObject.GetComponent<UIProgressBar>().value > 0.999f)
        {
            SoundManager.Instance.StopInGameLoop();
            // CancelInvoke with no arguments stops every pending Invoke on this component, not
            // only the repeating fill. The next timed step is therefore scheduled after it.
            CancelInvoke();
            spectula.gameObject.GetComponents<TweenPosition>()[0].PlayForward();
            progressBar.transform.parent.gameObject.SetActive(false);
            Invoke("TurnSteak", 1.1f);
        }
    }

    /// <summary>
    /// Flips the steak and cross-fades raw to cooked. At 0.2 s the spatula drops and NeddleRotation
    /// starts spinning the steak; at 0.3 s the steak's flip tween reverses and schedules the stop.
    /// </summary>
    void TurnSteak()
    {
        spectula.gameObject.GetComponents<TweenPosition>()[1].PlayForward();
        steak.gameObject.GetComponents<TweenPosition>()[1].PlayForward();
        uncookedStake.gameObject.GetComponent<TweenAlpha>().PlayForward();
        cookedStake.gameObject.GetComponent<TweenAlpha>().PlayForward();
        Invoke("GetSpectulaDown", 0.2f);
        Invoke("RotateSteak", 0.3f);
    }

    void GetSpectulaDown()
    {
        spectula.gameObject.GetComponents<TweenPosition>()[1].PlayReverse();
        steak.gameObject.GetComponent<NeddleRotation>().enabled = true;
    }
    void RotateSteak()
    {
        steak.gameObject.GetComponents<TweenPosition>()[1].PlayReverse();
        Invoke("StopSteakRotation", 0.3f);
    }
    void StopSteakRotation()
    {
        steak.gameObject.GetComponent<NeddleRotation>().enabled = false;
        // Spinning leaves the steak at an arbitrary angle, so it is set back to flat before the
        // second cook.
        steak.transform.eulerAngles = new Vector3(0, 0, 0);
        Invoke("SendSpectulaBackSecondTime", 0.5f);
    }

    void SendSpectulaBackSecondTime()
    {
        spectula.gameObject.GetComponents<TweenPosition>()[0].PlayReverse();

        progressBar.transform.parent.gameObject.SetActive(true);
        progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
        SoundManager.Instance.PlaycookingSound();

        InvokeRepeating("FillProgressBarSecondTime", 0.001f, 0.02f);
    }
    void FillProgressBarSecondTime()
    {
        progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
        if (progressBar.gameObject.GetComponent<UIProgressBar>().value > 0.999f)
        {
            SoundManager.Instance.StopInGameLoop();
            // As in the first fill, all invokes stop before the shine particles and the "Next"
            // step run.
            CancelInvoke();
            progressBar.transform.parent.gameObject.SetActive(false);
			EmitShineParticles.Instance.EmitTheParticles();
			EnableCoilNextItem("Next");
        }
    }

    /// <summary>
    /// After the stick slides and the fire shows, timers take over. At 1 s the stick and coils fade
    /// and the lit pan appears; 1 s later the fire hides and the box fades; 0.7 s after that the
    /// box is removed and the steak step begins.
    /// </summary>
    public void OnPressedMatchBox()
    {
        matchBoxGuesture.SetActive(false);
        matchStcik.gameObject.GetComponent<TweenPosition>().PlayForward();
        Invoke("fadeOutMatchStick", 1.0f);
        fire.SetActive(true);
    }

    void fadeOutMatchStick()
    {
        matchStcik.gameObject.GetComponent<TweenAlpha>().PlayForward();
        coilscontainer.gameObject.GetComponent<TweenAlpha>().PlayForward();
        Invoke("DeActivateMAtchStick", 1.0f);
        firedPAn.SetActive(true);
    }
    void DeActivateMAtchStick()
    {
        fire.SetActive(false);
        matchBox.gameObject.GetComponent<TweenAlpha>().PlayForward();
        Invoke("DeActiveMacthBox", 0.7f);
    }

    void DeActiveMacthBox()
    {
        matchBox.SetActive(false);
        EnableCoilNextItem("Steak");
    }
    public void OnNextButtonclick()
    {
        SoundManager.Instance.PlayButton1ClickSound();
        // Pushes the decoration screen on top rather than replacing this panel.
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DecorationScreen2);
    }
}
