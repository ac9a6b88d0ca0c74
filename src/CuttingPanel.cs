/*
 * Sets up the fruit-cutting screen from GameManager's chosen fruit number. Start loads the fruit
 * image and resets the shared slice counter. For fruits 0 to 8 it also places the fruit and the
 * knife and writes that fruit's slice count into GameManager.NumberOfSlices. ActiveNextButton
 * reveals the next button when called, and NextButton moves on to the juice panel.
 */
using UnityEngine;

public class CuttingPanel : BasePanel {

	public UITexture fruitOnPlate;
	public GameObject fruitOnBoard;
	public GameObject knifePosition;
	public GameObject nextButton;

	void Start () {
		//add for tracking
		GoogleAnalytics.LogScreenView("Cutting Screen");
		// The image path is just the fruit number, for example CuttingScreenfruits/3 for fruit 3.
		fruitOnPlate.mainTexture	= Resources.Load("CuttingScreenfruits/"+GameManager.Instance.fruitNumber, typeof(Texture))as Texture;
		fruitOnPlate.MakePixelPerfect();
		// The counter is reset before the per-fruit setup, so a count left over from an earlier
		// fruit does not carry over.
		GameManager.Instance.sliceNumber = 0;
		
		// Each branch sets board and knife positions and a slice count of 1, 2 or 3. A fruit
		// number outside 0 to 8 keeps the scene positions and leaves NumberOfSlices at whatever it
		// held before.
		if(GameManager.Instance.fruitNumber==0){

			fruitOnBoard.transform.localPosition = new Vector3(-285, 65,0);
			knifePosition.transform.localPosition = new Vector3(33, -135,0);
			GameManager.Instance.NumberOfSlices = 3;
		}
		else if(GameManager.Instance.fruitNumber==1){
		
			fruitOnBoard.transform.localPosition = new Vector3(-285, 65,0);
			knifePosition.transform.localPosition = new Vector3(38, -279,0);
			GameManager.Instance.NumberOfSlices = 2;
		}
		else if(GameManager.Instance.fruitNumber==2){
	
			fruitOnBoard.transform.localPosition = new Vector3(-303, 34,0);
			knifePosition.transform.localPosition = new Vector3(11, -225,0);
			GameManager.Instance.NumberOfSlices = 1;
		}
		else if(GameManager.Instance.fruitNumber==3){

			fruitOnBoard.transform.localPosition = new Vector3(-308, 70,0);
			knifePosition.transform.localPosition = new Vector3(-6, -215,0);
			GameManager.Instance.NumberOfSlices = 3;
		}
		else if(GameManager.Instance.fruitNumber==4){
	
			fruitOnBoard.transform.localPosition = new Vector3(-304, 43,0);
			knifePosition.transform.localPosition = new Vector3(33, -135,0);
			GameManager.Instance.NumberOfSlices = 1;
		}
		else if(GameManager.Instance.fruitNumber==5){

			fruitOnBoard.transform.localPosition = new Vector3(-304, 76,0);
			knifePosition.transform.localPosition = new Vector3(33, -135,0);
			GameManager.Instance.NumberOfSlices = 3;
		}
		else if(GameManager.Instance.fruitNumber==6){

			fruitOnBoard.transform.localPosition = new Vector3(-304, 53,0);
			knifePosition.transform.localPosition = new Vector3(33, -135,0);
			GameManager.Instance.NumberOfSlices = 3;
		}
		else if(GameManager.Instance.fruitNumber==7){

			fruitOnBoard.transform.localPosition = new Vector3(-304, 54,0);
			knifePosition.transform.localPosition = new Vector3(-35, -203,0);
			GameManager.Instance.NumberOfSlices = 2;
		}
		else if(GameManager.Instance.fruitNumber==8){

			fruitOnBoard.transform.localPosition = new Vector3(-289, 43,0);
			knifePosition.transform.localPosition = new Vector3(-36, -196,0);
			GameManager.Instance.NumberOfSlices = 1;
		}
	
	}

	/// <summary>
	/// Start never shows the next button; it appears only through this method.
	/// </summary>
	public void ActiveNextButton()
	{
		nextButton.SetActive(true);
	}

	public void NextButton()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.JuicePanel);
	}

	void Update () {
	
	}
}
