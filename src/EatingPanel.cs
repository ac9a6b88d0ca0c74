/*
 * Shows the eating screen. On wake it puts GameManager's cupcake image on the MobilePaint surface,
 * scales that surface to the panel's aspect ratio and loads the chosen plate texture. The public
 * handlers each stop the in-game sound loop and play a click before they navigate, share or open
 * more apps.
 */
using UnityEngine;
using ixbeZa;


public class EatingPanel : BasePanel
{
    public UITexture breadTexture;
    public UITexture plate;
    public MobilePaint mpaint;
    void Start()
    {
        
    }

    void ShowAd()
    {
        AdvertisementManager.Instance.HideBannerAd();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
    }

    void Awake()
    {

        mpaint.GetComponent<Renderer>().material.mainTexture = GameManager.Instance.cupcakeImage;
        float width = (gameObject.GetComponent<UIPanel>().width);
        float height = (gameObject.GetComponent<UIPanel>().height);
        // Height stays at 1024 and width becomes 1024 × width/height, rounded up. A 1280×720 panel
        // gives 1024 / 0.5625 = 1820.44, so the scale is (1821, 1024, 1).
        mpaint.transform.localScale = new Vector3(Mathf.CeilToInt(1024 / (height / width)), 1024, 1);
        mpaint.enabled = true;

        // Loads "Plates/<plateName>" from Resources. The `as Texture` cast gives null when the
        // asset is missing or is not a texture.
        plate.mainTexture = Resources.Load("Plates/" + GameManager.Instance.plateName) as Texture;


    }


    public void HomeButtonClick()
    {
        SoundManager.Instance.StopInGameLoop();
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
    }
    public void SharingButtonClick()
    {
        SoundManager.Instance.StopInGameLoop();
        SoundManager.Instance.PlayButtonClickSound();
        NativeShareTest.Instance.OnShare();
    }
    public void MoreButtonClick()
    {
        SoundManager.Instance.StopInGameLoop();
        SoundManager.Instance.PlayButtonClickSound();
        GameManager.Instance.ShowMoreApps();
    }
    public void NextToPlayAgain()
    {
        SoundManager.Instance.StopInGameLoop();
        SoundManager.Instance.PlayButtonClickSound();
        // Goes back to the MakingPanel state, not the main menu, so the next round starts again at
        // the making step.
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MakingPanel);
    }
}
