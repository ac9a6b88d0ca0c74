/*
 * Runs the brush step. Pressing the parent swaps in the holding texture, plays a sound and starts
 * a rotation tween, and releasing restores the table texture and stops the bubbles. While
 * isBrushPressed is set and this object stays in a "Shampu" trigger, each physics step raises that
 * texture's alpha and the progress bar and fades the shampoo dots. Once the alpha passes 0.999,
 * the brush is locked and tweened back to where it started. The dirt is then hidden and the shower
 * tools are enabled.
 */
using UnityEngine;

public class ApplyBrush : MonoBehaviour
{
public GameObject Gesture;
	public Texture holdingbrush;
	public Texture tableBrush;
	public UITexture shampooDots;
public UITexture[] tableToolsColor;
	public GameObject[] showerObjects;
	public UIProgressBar progressBar;
	public GameObject parentObject;
	public GameObject[] dirt;
	public ParticleEmitter bubbleParticles;
Vector2 initialPos;
	// Use this for initialization
	void Start ()
	{
		// The start position is captured here so the finished brush can tween back to it.
		initialPos = new Vector2(parentObject.transform.position.x,parentObject.transform.position.y);
	}

	 public void OnParentPressed()
	{
		SoundManager.Instance.PlayBrushApplySound();
		Gesture.SetActive(false);
		gameObject.GetComponent<UITexture>().mainTexture = holdingbrush;
		gameObject.GetComponent<UITexture>().MakePixelPerfect();
		GetComponent<TweenRotation> ().PlayForward ();
		// This flag is the only gate on the OnTriggerStay work, so the brush does nothing over the
		// shampoo until pressed.
		isBrushPressed = true;
	}
	public void OnParentRelease ()
	{
		SoundManager.Instance.StopInGameLoop();
		gameObject.GetComponent<UITexture>().mainTexture = tableBrush;
		gameObject.GetComponent<UITexture>().MakePixelPerfect();
		GetComponent<TweenRotation> ().enabled = false;	
		  isBrushPressed = false;
 		 bubbleParticles.emit = false; 


	}
	bool isBrushPressed = false;
	void OnTriggerStay (Collider other)
	{
		if(other.gameObject.tag=="Shampu" && isBrushPressed)
		{
			// At 0.005 per call, an alpha starting at 0 passes 0.999 after 200 stay calls. The bar
			// gains the same amount, so it ends near full.
			other.gameObject.GetComponent<UITexture>().alpha+=0.005f;
			progressBar.value+=0.005f;
			shampooDots.alpha-=0.007f;
		bubbleParticles.emit = true;
			if(other.gameObject.GetComponent<UITexture>().alpha>0.999f)
			{
				gameObject.GetComponent<UITexture>().mainTexture = tableBrush;
				gameObject.GetComponent<UITexture>().MakePixelPerfect();
				parentObject.GetComponent<ToolController4>().enabled = false;
				parentObject.gameObject.GetComponent<BoxCollider>().enabled = false;
				parentObject.gameObject.GetComponent<UIDragObject>().enabled = false;
				TweenPosition.Begin(parentObject.gameObject,0.5f,initialPos,true);
 				// Greys out this tool's table icon and highlights the next one.
 				tableToolsColor[0].color = Color.gray;
tableToolsColor[1].color = Color.white;
				showerObjects[0].gameObject.GetComponent<BoxCollider>().enabled = true;
				showerObjects[1].gameObject.SetActive(true);
				GetComponent<TweenRotation>().enabled = false;
				// Clearing the flag stops further increments until the brush is pressed again.
				isBrushPressed = false;
				progressBar.value = 0f;

				shampooDots.gameObject.SetActive(false);


				dirt[0].SetActive(false);
				dirt[1].SetActive(false);
bubbleParticles.emit = false;

				SoundManager.Instance.StopInGameLoop();


				EmitShineParticles.Instance.EmitTheParticles();
			}

		}	
	}
}
