using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The required AudioSource on this object carries background music and every one-shot effect. Task
/// sounds go to inGameLoopAudioSource instead, so stopping a task never cuts the music.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager>
{
    /// <summary>
    /// Must be assigned in the inspector, since every task-sound method and StopInGameLoop use it
    /// without a null check.
    /// </summary>
    public AudioSource inGameLoopAudioSource;
    public bool isMultipleSounds;
    public AudioClip framSound, selectionSound, buttonClickSound,button1ClickSound, trashSound, cameraSound, cuttingSound, levelFailedSound, levelSuccessSound, popUpSound, iapSuccessSound, dailyBonusSound, button2ClickSound, pagePeeling, buttonPlopSound, buttonPlop2Sound, blenderButtonSound, blenderSound, ovenSound, pouringWaterSound, saltSound, boilingWater, toastEatingSound, eggCreakingSound, eggBreakingSound, creamApplySound, pouringSound, juicerSound, drinkingSound,menuBGSound,resturanBGSound,dressupBGSound,salonBGSound,gameBGSound,endGameBGSound, coilputtingSound, cookingSound, cheeseSound, spectulaSound, saltShakingSound, whiskSound, brushApplySound, showerApplySound, scissorSound, TableItemSound;

    /// <summary>
    /// Read only in Start. Afterwards the mute methods keep it in step with the main source's mute
    /// flag.
    /// </summary>
    public bool isSound = true;

    /// <summary>
    /// function is use to initialiaze the components
    /// </summary>
    void Awake()
    {
        // Keeps the object, and the music playing on it, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// function will call to start the task regarding audio file 
    /// </summary>
    void Start()
    {
        // Mute is applied before any clip starts, so with isSound off the first music is never
        // heard.
        if (isSound == false)
        {
            gameObject.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            gameObject.GetComponent<AudioSource>().mute = false;
        }
        // The menu method starts playback itself, while PlayBackgroundSound only swaps the clip.
        if (isMultipleSounds)
        {
            PlayMenuBackgroundSound();
        }
        else
        {
            PlayBackgroundSound();
        }
        // Starts gameBGSound in the single-music case, because PlayBackgroundSound does not start
        // playback. The check avoids restarting menu music that the branch above already started.
        if (!gameObject.GetComponent<AudioSource>().isPlaying)
        {
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    public void PlayCreamApplySound()
    {
        // Stopping first keeps at most one task sound on the loop source. With no clip assigned,
        // the call still silences the previous task.
        StopInGameLoop();
        // The implicit bool test on a UnityEngine.Object is false for an unassigned or destroyed
        // clip, so every Play method skips a missing clip without throwing.
        if (creamApplySound)
        {
            inGameLoopAudioSource.clip = creamApplySound;
            inGameLoopAudioSource.Play();
        }
    }

    public void PlayPouringSound()
    {
        StopInGameLoop();
        if (pouringSound)
        {
            inGameLoopAudioSource.clip = pouringSound;
            inGameLoopAudioSource.Play();
        }
    }

    public void PlayJuicerSound()
    {
        StopInGameLoop();
        if (juicerSound)
        {
            inGameLoopAudioSource.clip = juicerSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlayDrinkingSound()
    {
        StopInGameLoop();
        if (drinkingSound)
        {
            inGameLoopAudioSource.clip = drinkingSound;
            inGameLoopAudioSource.Play();
        }
    }

    public void StopInGameLoop()
    {
        // Stops only task sounds. Background music and one-shots on the main source carry on.
        inGameLoopAudioSource.Stop();
    }
    /// <summary>
    /// This function is Play when background music will work
    /// </summary>
    public void PlayBackgroundSound()
    {
        // Only assigns the clip. The music changes when Play is next called on the main source, as
        // Start does.
        if (gameBGSound)
        {
            gameObject.GetComponent<AudioSource>().clip = gameBGSound;
        }
    }
    /// <summary>
    /// This function is Play when background music will work
    /// </summary>
    public void PlayEndGameSound()
    {
        // Like PlayBackgroundSound, this does not start playback.
        if (endGameBGSound)
        {
            gameObject.GetComponent<AudioSource>().clip = endGameBGSound;
        }
    }
    /// <summary>
    /// This function is Play when Menu scene will open
    /// </summary>
    public void PlayMenuBackgroundSound()
    {
        if (menuBGSound)
        {
            gameObject.GetComponent<AudioSource>().clip = menuBGSound;
        }
        // Play runs even when menuBGSound is unset, so whatever clip the main source already holds
        // starts again from the beginning.
        gameObject.GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// This function is Play when Resturant scene will open
    /// </summary>
    public void PlayResturanBackgroundSound()
    {
        if (resturanBGSound)
        {
            gameObject.GetComponent<AudioSource>().clip = resturanBGSound;
        }
        gameObject.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// This function is Play when Dressup scene will open
    /// </summary>
    public void PlayDressupBackgroundSound()
    {
        if (dressupBGSound)
        {
            gameObject.GetComponent<AudioSource>().clip = dressupBGSound;
        }
        gameObject.GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// This function is Play when Salon scene will open
    /// </summary>
    public void PlaySalonBackgroundSound()
    {
        if (salonBGSound)
        {
            gameObject.GetComponent<AudioSource>().clip = salonBGSound;
        }
        gameObject.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Same rules as the named task sounds, for a clip passed by the caller. A null clip just stops
    /// the current task sound.
    /// </summary>
    public void playInGameLoopSound(AudioClip clip)
    {
        StopInGameLoop();
        if (clip)
        {
            inGameLoopAudioSource.clip = clip;
            inGameLoopAudioSource.Play();
        }
    }

    /// <summary>
    /// This function is Play when clicklistener button will click and will provide sound
    /// </summary>
    public void PlayButtonClickSound()
    {
        if (buttonClickSound)
        {
            // One-shots share the main source, so they overlap the music and are silenced by its
            // mute.
            gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClickSound);
        }
    }
    public void PlayButton1ClickSound()
    {
        if (button1ClickSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(button1ClickSound);
        }
    }
    /// <summary>
    /// This function is Play when clicklistener button will Trash
    /// </summary>
    public void PlaytrashSound()
    {
        if (trashSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(trashSound);
        }
    }
    /// <summary>
    /// This function is Play when clicklistener button will click and will provide sound
    /// </summary>
    public void PlayFramSound()
    {
        if (framSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(framSound);
        }
    }
    /// <summary>
    /// This function is Play when clicklistener button will click and will provide sound
    /// </summary>
    public void PlaySelectionSound()
    {
        if (selectionSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(selectionSound);
        }
    }
    /// <summary>
    /// This function is Play when screen shot will capture and will provide sound
    /// </summary>
    public void PlayCameraSound()
    {
        if (cameraSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(cameraSound);
        }
    }
    /// <summary>
    /// This function is Play when you will do task such as cutting, cleaning, etc
    /// </summary>
    public void PlayCuttingSound()
    {
        if (cuttingSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(cuttingSound);
        }
    }
    /// <summary>
    /// This function is Play when you you fail the level
    /// </summary>
    public void PlayLevelFailedSound()
    {
        if (levelFailedSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(levelFailedSound);
        }
    }
    /// <summary>
    /// This function is Play when you win the level
    /// </summary>
    public void PlayLevelCompleteSound()
    {
        if (levelSuccessSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(levelSuccessSound);
        }
    }
    /// <summary>
    /// This function is Play when PopUP occur
    /// </summary>
    public void PlayPopUpSound()
    {
        if (popUpSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(popUpSound);
        }
    }
    /// <summary>
    /// This function is Play when Inapp Purchase Sucessfull
    /// </summary>
    public void PlayIAPSucessSound()
    {
        if (iapSuccessSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(iapSuccessSound);
        }
    }
    /// <summary>
    /// This function is Play when Daily bonus provided
    /// </summary>
    public void PlayDailyBonusSound()
    {
        if (dailyBonusSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(dailyBonusSound);
        }
    }
    /// <summary>
    /// This function is Play when player mute the sound from setting panel
    /// </summary>
    public void PlayMuteSound()
    {
        isSound = false;
        // Only the main source is muted, so sounds already on inGameLoopAudioSource keep playing.
        gameObject.GetComponent<AudioSource>().mute = true;
    }
    /// <summary>
    /// This function is Play when player un mute the sound from setting panel
    /// </summary>
    public void PlayUnMuteSound()
    {
        isSound = true;
        gameObject.GetComponent<AudioSource>().mute = false;
    }

    public void PlayEggBreakingSound()
    {
        if (eggBreakingSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(eggBreakingSound);
        }
    }

    public void PlayEggCreakingSound()
    {
        if (eggCreakingSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(eggCreakingSound);
        }
    }

    public void PlayOvenSound()
    {
        StopInGameLoop();
        if (ovenSound)
        {
            inGameLoopAudioSource.clip = ovenSound;
            inGameLoopAudioSource.Play();
        }
    }

    public void PlayToastEatingSound()
    {
        if (toastEatingSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(toastEatingSound);
        }
    }

    public void PlayButtonPlopSound()
    {
        if (buttonPlopSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(buttonPlopSound);
        }
    }

    public void PlayButtonPlop2Sound()
    {
        if (buttonPlop2Sound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(buttonPlop2Sound);
        }
    }

    public void PlayPouringWaterSound()
    {
        StopInGameLoop();
        if (pouringWaterSound)
        {
            inGameLoopAudioSource.clip = pouringWaterSound;
            inGameLoopAudioSource.Play();
        }
    }

    public void PlayButton2ClickSound()
    {
        if (button2ClickSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(button2ClickSound);
        }
    }

    public void PlayBlenderSound()
    {
        StopInGameLoop();
        if (blenderSound)
        {
            inGameLoopAudioSource.clip = blenderSound;
            inGameLoopAudioSource.Play();
        }
    }

    public void PlayTrashSound()
    {
        if (trashSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(trashSound);
        }
    }

    public void PlayBlenderButtonSound()
    {
        if (blenderButtonSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(blenderButtonSound);
        }
    }
    /// <summary>
    /// This function is Play when Coil putting occur
    /// </summary>
    public void PlaycoilputtingSound()
    {
        if (coilputtingSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(coilputtingSound);
        }
    }
    public void PlaySaltSound()
    {
        StopInGameLoop();
        if (saltSound)
        {
            inGameLoopAudioSource.clip = saltSound;
            inGameLoopAudioSource.Play();
        }
    }

    /// <summary>
    /// This function is Play when cutting occur
    /// </summary>
    public void PlaycuttingSound()
    {
        if (cuttingSound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(cuttingSound);
        }
    }

    /// <summary>
    /// This function is Play when cooking occur
    /// </summary>
    public void PlaycookingSound()
    {
        StopInGameLoop();
        if (cookingSound)
        {
            inGameLoopAudioSource.clip = cookingSound;
            inGameLoopAudioSource.Play();
        }
    }

    public void PlayCookingSound()
    {
        StopInGameLoop();
        if (cookingSound)
        {
            inGameLoopAudioSource.clip = cookingSound;
            inGameLoopAudioSource.Play();
        }
    }

    public void PlaySpectulaSound()
    {
        StopInGameLoop();
        if (spectulaSound)
        {
            inGameLoopAudioSource.clip = spectulaSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlayCheeseSound()
    {
        StopInGameLoop();
        if (cheeseSound)
        {
            inGameLoopAudioSource.clip = cheeseSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlaySaltShakingSound()
    {
        StopInGameLoop();
        if (saltShakingSound)
        {
            inGameLoopAudioSource.clip = saltShakingSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlayWhiskingSound()
    {
        StopInGameLoop();
        if (whiskSound)
        {
            inGameLoopAudioSource.clip = whiskSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlayBrushApplySound()
    {
        StopInGameLoop();
        if (brushApplySound)
        {
            inGameLoopAudioSource.clip = brushApplySound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlayShowerApplySound()
    {
        StopInGameLoop();
        if (showerApplySound)
        {
            inGameLoopAudioSource.clip = showerApplySound;
            inGameLoopAudioSource.Play();
        }
    }
    public void PlayScissorSound()
    {
        StopInGameLoop();
        if (scissorSound)
        {
            inGameLoopAudioSource.clip = scissorSound;
            inGameLoopAudioSource.Play();
        }
    }
    public void playTableItemSound()
    {
        StopInGameLoop();
        if (TableItemSound)
        {
            inGameLoopAudioSource.clip = TableItemSound;
            // PlayOneShot sounds the clip once even if the loop source is set to loop. The
            // assigned clip is what a later Play on that source would start.
            inGameLoopAudioSource.PlayOneShot(TableItemSound);
        }
    }
}
