/*
 * Checks two kinds of shared state. One is that a BaseItem's unlock outlives a new world and
 * cannot be undone. The other is how SoundManager switches background music on its own AudioSource
 * while task sounds share one looping source.
 */
using UnityEngine;
using Xunit;

public class SaveAndSoundTests
{
	public SaveAndSoundTests()
	{
		Scene.NewWorld();
	}

	[Fact]
	public void UnlockSurvivesAFreshWorldAndIsNeverRelocked()
	{
		BaseItem pizza = new BaseItem("3", "Pizza", BaseItem.CurrencyType.Default, 0, true);
		Assert.True(pizza.isLocked);
		pizza.isLocked = false;
		// After a new world, the same item id "3" is read back as already unlocked.
		EngineHost.NewWorld();
		BaseItem again = new BaseItem("3", "Pizza", BaseItem.CurrencyType.Default, 0, true);
		Assert.False(again.isLocked);
		// Once the item is unlocked, setting isLocked back to true has no effect.
		again.isLocked = true;
		Assert.False(again.isLocked);
	}

	[Fact]
	public void MusicSwitchesOnTheMainSourceAndTaskSoundsReplaceEachOther()
	{
		SoundManager sound = Scene.Managers();
		AudioSource main = sound.GetComponent<AudioSource>();
		sound.menuBGSound = Resources.Load<AudioClip>("Menu");
		sound.resturanBGSound = Resources.Load<AudioClip>("Restaurant");
		sound.dressupBGSound = Resources.Load<AudioClip>("DressUp");
		sound.salonBGSound = Resources.Load<AudioClip>("Salon");
		sound.pouringSound = Resources.Load<AudioClip>("Pouring");
		sound.drinkingSound = Resources.Load<AudioClip>("Drinking");
		sound.PlayMenuBackgroundSound();
		Assert.Equal(sound.menuBGSound, main.clip);
		sound.PlayResturanBackgroundSound();
		Assert.Equal(sound.resturanBGSound, main.clip);
		sound.PlayDressupBackgroundSound();
		Assert.Equal(sound.dressupBGSound, main.clip);
		sound.PlaySalonBackgroundSound();
		Assert.Equal(sound.salonBGSound, main.clip);
		Assert.True(main.isPlaying);

		sound.PlayPouringSound();
		// Drinking replaces pouring on the looping source, and passing null stops that source
		// without touching the main music clip.
		sound.PlayDrinkingSound();
		Assert.Equal(sound.drinkingSound, sound.inGameLoopAudioSource.clip);
		Assert.True(sound.inGameLoopAudioSource.isPlaying);
		sound.playInGameLoopSound(null);
		Assert.False(sound.inGameLoopAudioSource.isPlaying);
		Assert.Equal(sound.salonBGSound, main.clip);
	}

	[Fact]
	public void SoundOffStartsTheMainSourceMuted()
	{
		GameObject go = new GameObject("SoundManager");
		// The object is inactive when the component is added and isSound is set, so the value is
		// already in place when the component wakes on activation.
		go.SetActive(false);
		SoundManager sound = go.AddComponent<SoundManager>();
		sound.isSound = false;
		go.SetActive(true);
		EngineHost.Step();
		Assert.True(go.GetComponent<AudioSource>().mute);
	}
}
