/*
 * Drives one tool in a step of a snack-making sequence. While a collider whose tag matches the tag
 * field stays inside this trigger, it raises or lowers the alpha of effectedObjects, or counts
 * down droperTime, and fills an optional progress bar as it goes. When the target is reached it
 * disables ToolController, hides the bar, stops the looping particle and sound, and calls
 * SnackMaking.instance.nextStep(). It then either parks itself at endPos or deactivates. In
 * plucker mode it instead consumes each matching object that enters and advances after
 * pluckerCount of them, while onClick and onRelease start and stop the looping effect when it is
 * not tied to trigger contact.
 */
using UnityEngine;

public class MarshMallowSnack : MonoBehaviour
{
    public bool isGesture;
    public GameObject gesture;
    public string tag;
    public bool isStarted;

    public bool isDroper;
    public float droperTime;
    /// <summary>
    /// Starting countdown length, copied from droperTime in OnEnable and used as the divisor for
    /// the progress fill.
    /// </summary>
    float fixdDroperTime;

    public bool turnToFade;
    public GameObject[] effectedObjects;

    public bool isLoopingParticle;
    public bool onStayEmmit;

    public GameObject loopingParticle;
    public GameObject endParticle;
    public bool endPosition;
    public Vector3 endPos;
    /// <summary>
    /// Set once the completion block has run, so OnTriggerStay ignores later contacts; nothing here
    /// resets it, so re-enabling a finished tool does not restart it.
    /// </summary>
    bool ended;

    public bool isRotate;

    public bool isChangeTexture;
    public Texture2D newTexture;

    public AudioClip loopingClip;

    public bool tweenControl;
    public Vector3 tweenPos;
    /// <summary>
    /// Guards startController so ToolController is switched on only the first time it is called.
    /// </summary>
    bool controlerActive;


    public bool isProgressBar;
    public GameObject progressBar;

    public bool isPlucker;
    public int pluckerCount;
  

   private void OnEnable()
    {
        // droperTime itself is never restored, so if the object is re-enabled after a partial
        // countdown, the remaining time becomes the new full length of the bar.
        fixdDroperTime = droperTime;
        if (isProgressBar)
        {
            Debug.Log(gameObject.name);
                progressBar.SetActive(true);
                progressBar.GetComponent<UITexture>().fillAmount = 0;
        }
        else
        {
            if (progressBar)
            {
                progressBar.GetComponent<UITexture>().fillAmount = 0;
                progressBar.SetActive(false);
            }
        }
        if (isGesture)
        {
            gesture.SetActive(true);
        }
        else
        {
            if (gesture)
                gesture.SetActive(false);
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == tag)
        {
            if (isPlucker)
            {
                // Each matching object that enters is consumed; with pluckerCount 3, the third
                // entry brings it to 0, which is below 1, so the step advances and this tool hides
                // itself.
                other.gameObject.SetActive(false);
                pluckerCount--;
                if (pluckerCount < 1)
                {
                    if (progressBar)
                    {
                        progressBar.SetActive(false);
                    }
                    SnackMaking.instance.nextStep();
                    gameObject.SetActive(false);
                }
            }
            // With onStayEmmit, contact alone drives the looping particle and sound; OnTriggerExit
            // turns them off again.
            if (isLoopingParticle && onStayEmmit)
            {
                if (!tweenControl)
                {
                    loopingParticle.SetActive(true);
                    SoundManager.Instance.playInGameLoopSound(loopingClip);
                }
                else
                {
                    // The 0.5 s delay matches the 0.5 s TweenPosition below, so the effect starts
                    // once the tool has reached tweenPos.
                    Invoke("startParticl", 0.5f);
                }
            }

            if (isRotate)
            {
                // The rotation tween is enabled before PlayForward so that the same component can
                // later be sent back with PlayReverse on exit.
                if (!GetComponent<TweenRotation>().enabled)
                {
                    GetComponent<TweenRotation>().enabled = true;
                }
                GetComponent<TweenRotation>().PlayForward();
            }

            if (tweenControl)
            {
                // Dragging and ToolController are switched off so the player cannot pull the tool
                // away while it tweens into place; startController can switch ToolController back
                // on.
                GetComponent<UIDragObject>().enabled = false;
                GetComponent<ToolController>().enabled = false;
                TweenPosition.Begin(gameObject, 0.5f, tweenPos, false);
            }
        }
    }

    void startParticl()
    {
        loopingParticle.SetActive(true);
        SoundManager.Instance.playInGameLoopSound(loopingClip);
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == tag)
        {
            if (isLoopingParticle && onStayEmmit)
            {
                loopingParticle.SetActive(false);
                SoundManager.Instance.StopInGameLoop();
            }

            if (isRotate)
            {
                GetComponent<TweenRotation>().PlayReverse();
            }
        }
    }

    public void onClick()
    {
        // The gesture hint is hidden on the first click only; isStarted stays true afterwards.
        if(isGesture && !isStarted)
        {
            isStarted = true;
            gesture.SetActive(false);
        }

        // Without onStayEmmit, pressing and releasing (onRelease) drive the looping effect instead
        // of trigger contact.
        if (isLoopingParticle && !onStayEmmit)
        {
            loopingParticle.SetActive(true);
            SoundManager.Instance.playInGameLoopSound(loopingClip);
        }

        if (isChangeTexture)
        {
            GetComponent<UITexture>().mainTexture = newTexture;
            // Clearing the flag makes the texture swap one-shot.
            isChangeTexture = false;
        }
    }

    public void onRelease()
    {
        if (isLoopingParticle && !onStayEmmit)
        {
            loopingParticle.SetActive(false);
            SoundManager.Instance.StopInGameLoop();
        }
    }



    private void OnTriggerStay(Collider other)
    {
        // Plucker tools are handled entirely in OnTriggerEnter, so they are excluded here.
        if (other.gameObject.tag == tag && !ended && !isPlucker)
        {
            if (!isDroper)
            {
                if (!turnToFade)
                {
                    // Every physics step of contact adds 0.005 to each object's alpha, so going
                    // from 0 to 1 takes 200 steps; the bar gains the same amount each step.
                    for (int i = 0; i < effectedObjects.Length; i++)
                    {
                        effectedObjects[i].GetComponent<UITexture>().alpha += 0.005f;
                    }

                    if (isProgressBar)
                    {
                        progressBar.GetComponent<UITexture>().fillAmount += 0.005f;
                    }

                    // Only the first element is checked, so all effectedObjects are assumed to
                    // start at the same alpha, and the array must not be empty.
                    if (effectedObjects[0].GetComponent<UITexture>().alpha >= 1)
                    {
                        GetComponent<ToolController>().enabled = false;
                        if (progressBar)
                        {
                            progressBar.GetComponent<UITexture>().fillAmount = 1;
                            progressBar.SetActive(false);
                        }

                        SnackMaking.instance.nextStep();
                        if (isLoopingParticle)
                        {
                            loopingParticle.SetActive(false);
                            SoundManager.Instance.StopInGameLoop();
                        }
                        if (endPosition)
                        {
                            GetComponent<UIDragObject>().enabled = false;
                            transform.localPosition = endPos;
                        }
                        else
                        {
                            gameObject.SetActive(false);
                        }

                        ended = true;
                    }
                }
                else
                {
                    // Mirror of the fade-in branch: alpha falls by 0.005 per step and completion
                    // happens when effectedObjects[0] reaches 0.
                    for (int i = 0; i < effectedObjects.Length; i++)
                    {
                        effectedObjects[i].GetComponent<UITexture>().alpha -= 0.005f;
                    }

                    if (isProgressBar)
                    {
                        progressBar.GetComponent<UITexture>().fillAmount += 0.005f;
                    }

                    if (effectedObjects[0].GetComponent<UITexture>().alpha <= 0)
                    {
                        // Unlike the other two completion blocks, this one tolerates a missing
                        // ToolController.
                        if(GetComponent<ToolController>())
                        GetComponent<ToolController>().enabled = false;
                        if (progressBar)
                        {
                            progressBar.GetComponent<UITexture>().fillAmount = 1;
                            progressBar.SetActive(false);
                        }
                        SnackMaking.instance.nextStep();
                        if (isLoopingParticle)
                        {
                            loopingParticle.SetActive(false);
                            SoundManager.Instance.StopInGameLoop();
                        }
                        if (endPosition)
                        {
                            GetComponent<UIDragObject>().enabled = false;
                            transform.localPosition = endPos;
                        }
                        else
                        {
                            gameObject.SetActive(false);
                        }
                        ended = true;
                    }
                }
            }
            else
            {
                // Countdown mode: time accumulates only while contact lasts, and the countdown
                // pauses on exit without resetting.
                droperTime -= Time.deltaTime;
                if (isProgressBar)
                {
                    // Fill is the elapsed fraction: with fixdDroperTime 4 and droperTime 3, it is
                    // 1 - 0.75 = 0.25.
                    progressBar.GetComponent<UITexture>().fillAmount = 1-(droperTime / fixdDroperTime);
                }
                if (droperTime <= 0)
                {
                    GetComponent<ToolController>().enabled = false;
                    if (progressBar)
                    {
                        progressBar.GetComponent<UITexture>().fillAmount = 1;
                        progressBar.SetActive(false);
                    }
                    SnackMaking.instance.nextStep();
                    if (isLoopingParticle)
                    {
                        loopingParticle.SetActive(false);
                        SoundManager.Instance.StopInGameLoop();
                    }
                    if (endPosition)
                    {
                        GetComponent<UIDragObject>().enabled = false;
                        transform.localPosition = endPos;
                    }
                    else
                    {
                        gameObject.SetActive(false);
                    }
                    ended = true;
                }
            }
        }
    }

    /// <summary>
    /// Enables ToolController once, for tools whose control is switched off at first or by the
    /// tween in OnTriggerEnter.
    /// </summary>
    public void startController()
    {
        if (!controlerActive)
        {
            controlerActive = true;
            GetComponent<ToolController>().enabled = true;
        }
    }
}
