/*
 * Prepares the mould-filling screen for the chosen character. Start sizes the base widget for
 * characters 0 to 3 and gives the paint object that character's material. It then initialises
 * MobilePaint3 and lets the base widget share the painted material. Base and dough textures load
 * from a per-character Resources folder.
 */
using UnityEngine;

public class MouldFilingPanel : BasePanel {

    public UITexture BaseTex;
    public GameObject mobilePaintObj;
    public UITexture pizzaBase;
    public UITexture pizzaDough;
    public Material[] baseMaterials;

    void Awake()
    {
        Debug.Log("abai");
    }

	// Use this for initialization
	void Start () {
        GoogleAnalytics.LogScreenView("Mould Filling Screen");
        // A characterNumber outside 0 to 3 keeps the scene's size, but baseMaterials is still
        // indexed with it below.
        switch (GameManager.Instance.characterNumber)
        {
            case 0:
                BaseTex.height = 590;
                BaseTex.width = 594;
                break;
            case 1:
                BaseTex.height = 552;
                BaseTex.width = 652;
                break;
            case 2:
                BaseTex.height = 556;
                BaseTex.width = 554;
                break;
            case 3:
                BaseTex.height = 530;
                BaseTex.width = 530;
                break;
        }
        mobilePaintObj.GetComponent<MeshRenderer>().material = baseMaterials[GameManager.Instance.characterNumber];
        // The material is assigned before InitializeEverything runs, so painting starts on that
        // character's material.
        mobilePaintObj.GetComponent<ixbeZa3.MobilePaint3>().InitializeEverything();
        BaseTex.material = mobilePaintObj.GetComponent<MeshRenderer>().material;
        // The path is "MouldFilling/<n>/base", for example "MouldFilling/2/base" for character 2.
        pizzaBase.mainTexture = Resources.Load("MouldFilling/"+ GameManager.Instance.characterNumber +"/base") as Texture;
        pizzaBase.MakePixelPerfect();
        pizzaDough.mainTexture = Resources.Load("MouldFilling/" + GameManager.Instance.characterNumber + "/dough") as Texture;
        pizzaDough.MakePixelPerfect();
	}

    public void OnNextButton()
    {
        SoundManager.Instance.PlayButton1ClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SauceScreen);
    }
}
