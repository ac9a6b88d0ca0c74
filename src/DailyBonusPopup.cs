/*
 * Shows which daily bonus rewards the player already owns by ticking entries in a fixed list. On
 * Start it reads one specific item from each of nine GameManager collections. When that item is
 * unlocked, it shows the tick at the matching index, from 0 to 8.
 */
using UnityEngine;

public class DailyBonusPopup : BasePanel
{
	public GameObject[] tick;
	void Start()
	{
		OnDailyBonusTickMark();
	}

	/// <summary>
	/// This method only turns ticks on, so a tick that is already showing stays visible even if the
	/// item is locked again. The tick array needs nine entries, and each key looked up here has to
	/// exist in its collection.
	/// </summary>
	public void OnDailyBonusTickMark()
	{
		if(!GameManager.Instance.glassDictionary["4"].isLocked)
		{
			tick[0].SetActive(true);
		}
		if(!GameManager.Instance.umbrellaDictionary["4"].isLocked)
		{
			tick[1].SetActive(true);
		}
		if(!GameManager.Instance.glassFruitDictionary["4"].isLocked)
		{
			tick[2].SetActive(true);
		}
		if(!GameManager.Instance.strawDictionary["4"].isLocked)
		{
			tick[3].SetActive(true);
		}

		if(!GameManager.Instance.hairDictionary["6"].isLocked)
		{
			tick[4].SetActive(true);
		}

		if(!GameManager.Instance.shirtsDictionary["6"].isLocked)
		{
			tick[5].SetActive(true);
		}	
		if(!GameManager.Instance.creamDictionary["4"].isLocked)
		{
			tick[6].SetActive(true);
		}
		if(!GameManager.Instance.categoriesList["5"].isLocked)
		{
			tick[7].SetActive(true);
		}
		if(!GameManager.Instance.candyDictionary["5"].isLocked)
		{
			tick[8].SetActive(true);
		}			
	}

	public void OnCloseButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu ();
	}	
}
