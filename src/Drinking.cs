/*
 * Drains the juice texture while the object is held pressed, then retires the object once it is
 * empty. OnPress starts a repeating StartDrinking call and sets or clears continueDrinking, and
 * StartDrinking lowers fillAmount by 0.001 per call.
 */
using UnityEngine;

public class Drinking : MonoBehaviour {


    bool pressed;
    public UITexture juice;
    private bool continueDrinking;
    private bool toolDone;

    // Use this for initialization
	void Start () {
        toolDone = false;
        continueDrinking = false;
	}

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            if (!toolDone)
            {
                continueDrinking = true;
                // Cancelling first keeps repeated presses from stacking several drains.
                CancelInvoke("StartDrinking");
                InvokeRepeating("StartDrinking", .001f, .001f);
                SoundManager.Instance.PlayDrinkingSound();
            }
        }
        else
        {
            if (!toolDone)
            {
                SoundManager.Instance.StopInGameLoop();
                // Release only pauses the drain through this flag, and the repeating invoke keeps
                // running until the juice is empty.
                continueDrinking = false;
            }
        }
    }
    void StartDrinking()
    {
        if (continueDrinking && !toolDone)
        {
            Debug.Log("hye");
            juice.fillAmount -= .001f;

            if (juice.fillAmount < .001f)
            {
                SoundManager.Instance.StopInGameLoop();
                CancelInvoke();
                // Once the juice is empty, the collider is disabled and toolDone blocks further
                // presses.
                gameObject.GetComponent<BoxCollider>().enabled = false;
                continueDrinking = false;
                toolDone = true;
            }
        }
    }
}
