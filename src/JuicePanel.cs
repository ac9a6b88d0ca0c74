/*
 * Runs the juicer step. Start shows the chosen fruit and aims both colour tweens at that fruit's
 * colour. The juicer button hides itself, plays the milk tweens, fades the fruit, starts the sound
 * and opens a progress panel. FixedUpdate fills that panel's bar, and a 5 s timer stops the sound
 * and reveals the next button.
 */
using UnityEngine;


public class JuicePanel : BasePanel {

    public GameObject[] fruit;
    public TweenColor milkAnimation;
    public TweenColor milk;
    public Color[] fruitColors;
    public GameObject juicerbutton;
    public GameObject juicerbuttonGesture;
    public GameObject nextButton;
    public UITexture progressBar;
    private bool isProgressBar;
    public GameObject ProgressPanel;

	// Use this for initialization
	void Start () {
        GoogleAnalytics.LogScreenView("Juice Screen");
        // fruitNumber indexes both fruit and fruitColors, so both arrays must cover it.
        fruit[GameManager.Instance.fruitNumber].SetActive(true);
        milk.to = fruitColors[GameManager.Instance.fruitNumber];
        milkAnimation.to = fruitColors[GameManager.Instance.fruitNumber];
	}

    void FixedUpdate()
    {
        if (isProgressBar)
        {
            // At Unity's default 0.02 s fixed step, 0.0047 a step takes 213 steps, about 4.26 s,
            // to pass 0.999. That ends before the 5 s StopAnimation timer.
            progressBar.fillAmount += 0.0047f;
            if (progressBar.fillAmount > 0.999f)
            {
                // Clearing the flag stops further filling; the panel hides but fillAmount keeps
                // its final value.
                isProgressBar = false;
                ProgressPanel.SetActive(false);
            }
        }
    }
    public void juicerButton()
    {
        SoundManager.Instance.PlayButtonClickSound();
        juicerbutton.SetActive(false);
        juicerbuttonGesture.SetActive(false);
        milkAnimation.gameObject.SetActive(true);
        milk.PlayForward();
        milkAnimation.PlayForward();
        Invoke("StopAnimation", 5);
        fruit[GameManager.Instance.fruitNumber].GetComponent<TweenAlpha>().PlayForward();
        SoundManager.Instance.PlayJuicerSound();
        isProgressBar = true;

        //now for panel
        ProgressPanel.SetActive(true);

    }

    void StopAnimation()
    {
        SoundManager.Instance.StopInGameLoop();
        milkAnimation.gameObject.SetActive(false);
        nextButton.SetActive(true);
    }

    public void NextButton()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DecorationPanel);
    }
}
