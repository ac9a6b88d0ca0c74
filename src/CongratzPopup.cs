/*
 * Shows the name and texture of the item just unlocked, read from InAppPurchases, fitted into a
 * 290-pixel box. It fades out after 5 seconds and pops itself from navigation 1 second later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {

	public UITexture imageHolder;
	public UILabel imageName;

	// Use this for initialization
	void Start () 
	{
		imageName.text = InAppPurchases.Instance.itemToUnlockText;
		imageHolder.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
		imageHolder.MakePixelPerfect();
		// The longer side is capped at 290 and the other side follows the aspect ratio. For
		// example, a 400×300 texture becomes 290 wide. A square texture goes to the width branch.
		if(InAppPurchases.Instance.itemToUnlockTexture.height > InAppPurchases.Instance.itemToUnlockTexture.width)
		{
			if(InAppPurchases.Instance.itemToUnlockTexture.height > 290)
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;
			}
		}
		else if(InAppPurchases.Instance.itemToUnlockTexture.width > 290)
		{
			imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
			imageHolder.width = 290;
		}

		Invoke ("HidePopup",5.0f);
	}

	void HidePopup()
	{
		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("PopPanel",1.0f);
	}

	void PopPanel()
	{
		GameNavigationController.Instance.PopMenu();
	}

}
