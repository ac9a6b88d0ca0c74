/*
 * Runs the pet spa's grooming steps through the tool scripts: shampoo on a dummy, then brush,
 * shower and towel in one chain, and sponge then a second shower in another. The constructor
 * builds the panel as a template and wires each tool to the objects of the next step. The tests
 * find the shown copy's children by name and drive the tools with press, drag and trigger
 * messages. Hold repeats OnTriggerStay one frame at a time until a condition holds. One progress
 * bar and one particle emitter are shared by every tool, so the asserts read them after each step.
 */
using System;
using UnityEngine;
using Xunit;
using GameState = GameNavigationController.GameState;

public class PetSpaTests
{
	PetSpaPanel spa;
	UITexture[] icons;

	/// <summary>The spa as the scene built it: table icons, the dummy and lather targets, one progress bar, the tools.</summary>
	public PetSpaTests()
	{
		Scene.NewWorld();
		Scene.Managers();
		spa = Scene.Panel<PetSpaPanel>(GameState.petSpa);
		// Table icons in tool order; they start gray and a finished step turns the next one white.
		icons = new UITexture[] { Tex("ShampooIcon"), Tex("SpongeIcon"), Tex("BrushIcon"), Tex("ShowerIcon"), Tex("TowelIcon") };
		UITexture dummy = Tex("Dummy"), lather = Tex("Lather"), shower1 = Tex("Shower1"), towel = Tex("Towel");
		// The tags separate the targets: the shampoo works on the "ShampuDummy" dummy, while the
		// brush, shower and sponge work on the "Shampu" lather.
		dummy.tag = "ShampuDummy";
		lather.tag = "Shampu";
		dummy.gameObject.AddComponent<BoxCollider>();
		lather.gameObject.AddComponent<BoxCollider>();
		// Both targets start fully transparent, and the dummy's fade begins at 0 and waits to be
		// played.
		lather.alpha = 0f;
		dummy.alpha = 0f;
		TweenAlpha fade = dummy.gameObject.AddComponent<TweenAlpha>();
		fade.from = 0f;
		fade.enabled = false;
		// After the five icons come Shower1 and Towel, which start hidden and appear as the sponge
		// path goes on.
		spa.screenObjects = new UITexture[] { icons[0], icons[1], icons[2], icons[3], icons[4], shower1, towel };
		shower1.gameObject.SetActive(false);
		towel.gameObject.SetActive(false);
		UIProgressBar bar = Scene.Child(Scene.Child(Scene.Child(spa, "BarRoot"), "Frame"), "Bar", typeof(UIProgressBar)).GetComponent<UIProgressBar>();
		ParticleEmitter particles = Scene.Child(spa, "Particles", typeof(ParticleEmitter)).GetComponent<ParticleEmitter>();
		GameObject brushHint = Hint("BrushHint"), showerHint = Hint("ShowerHint"), towelHint = Hint("TowelHint");

		ApplyShampu shampoo = Tool("Shampoo").AddComponent<ApplyShampu>();
		// This is the position the shampoo returns to after release.
		shampoo.transform.localPosition = new Vector3(100f, 50f, 0f);
		// The shampoo is the only tool usable from the start; Tool leaves the other tools'
		// colliders off.
		shampoo.GetComponent<BoxCollider>().enabled = true;
		shampoo.guesture = Scene.Child(spa, "ShampooHint");
		shampoo.progressBar = bar.gameObject;
		shampoo.progressFill = bar;
		shampoo.shampuParticles = particles;
		shampoo.shampuHead = Scene.Child(shampoo, "Head", typeof(TweenPosition));
		shampoo.shampuHead.GetComponent<TweenPosition>().enabled = false;
		shampoo.tableToolsColor = new UITexture[] { icons[0], icons[1], icons[2] };
		GameObject brush = Tool("Brush"), shower = Tool("Shower");
		// brushObjects, and likewise showerObjects and towelObject below, list the next tool and
		// its hint, which a finished step turns on.
		shampoo.brushObjects = new GameObject[] { brush, brushHint };

		// The brush head is a child of the brush, so Hold targets brush.transform.GetChild(0).
		ApplyBrush head = Scene.Child(brush, "BrushHead", typeof(UITexture), typeof(TweenRotation)).AddComponent<ApplyBrush>();
		head.GetComponent<TweenRotation>().enabled = false;
		head.Gesture = brushHint;
		// Texture shown on the head while the brush is held.
		head.holdingbrush = Resources.Load<Texture>("Spa/HoldingBrush");
		head.tableBrush = Resources.Load<Texture>("Spa/TableBrush");
		head.shampooDots = Tex("Dots");
		head.tableToolsColor = new UITexture[] { icons[2], icons[3] };
		head.showerObjects = new GameObject[] { shower, showerHint };
		head.progressBar = bar;
		head.parentObject = brush;
		// Both dirt marks are cleared when the brush step ends.
		head.dirt = new GameObject[] { Scene.Child(spa, "Dirt1"), Scene.Child(spa, "Dirt2") };
		head.bubbleParticles = particles;

		ApplyShower water = Scene.Child(shower, "ShowerHead").AddComponent<ApplyShower>();
		// The shower, sponge and second shower share these cat and dog drop textures; which one
		// changes depends on the character.
		water.waterDropsforCat = Tex("CatDrops");
		water.waterDropsforDog = Tex("DogDrops");
		water.showerParent = shower;
		water.showerParticles = particles;
		water.guesture = showerHint;
		water.progressBar = bar;
		water.tableToolsColor = new UITexture[] { icons[3], icons[4] };
		water.towelObject = new GameObject[] { Scene.Child(spa, "TowelTool", typeof(BoxCollider)), towelHint };
		// The towel stays unusable until the shower step enables its collider.
		water.towelObject[0].GetComponent<BoxCollider>().enabled = false;

		ApplyShampuSpongue sponge = Scene.Child(spa, "Sponge", typeof(BoxCollider)).AddComponent<ApplyShampuSpongue>();
		sponge.dirtforCat = Tex("CatDirt");
		sponge.dirtforDog = Tex("DogDirt");
		sponge.progressBar = bar.gameObject;
		sponge.soapparticle = particles;
		sponge.WaterDropsForCat = water.waterDropsforCat;
		sponge.WaterDropsForDog = water.waterDropsforDog;
		sponge.guesture = Scene.Child(spa, "SpongeHint");
		// Shower1 gets its own ToolController4 so presses on it reach its head child.
		shower1.gameObject.AddComponent<ToolController4>();
		ApplyShower1 water1 = Scene.Child(shower1, "Shower1Head").AddComponent<ApplyShower1>();
		water1.waterDropsforCat = water.waterDropsforCat.gameObject;
		water1.waterDropsforDog = water.waterDropsforDog.gameObject;
		water1.showerParticles = particles;
		water1.guesture = Scene.Child(spa, "Shower1Hint");
		water1.progressBar = bar.gameObject;

		// Cat and dog animation pairs; the finishing steps play only the pair for the current
		// character.
		spa.catEars = Pet("CatEars");
		spa.catTail = Pet("CatTail");
		spa.dogEars = Pet("DogEars");
		spa.dogTail = Pet("DogTail");
		spa.finalPanel = Hint("Final");
		// Tools hidden when Next is pressed.
		spa.objToOff = new GameObject[] { shampoo.gameObject, brush, shower };
	}

	UITexture Tex(string name) { return Scene.Child(spa, name, typeof(UITexture)).GetComponent<UITexture>(); }
	GameObject Hint(string name) { GameObject go = Scene.Child(spa, name); go.SetActive(false); return go; }
	Animation Pet(string name) { return Scene.Child(spa, name, typeof(Animation)).GetComponent<Animation>(); }

	// A drag tool under ToolController4, not yet usable.
	GameObject Tool(string name)
	{
		GameObject go = Scene.Child(spa, name, typeof(UITexture), typeof(ToolController4), typeof(BoxCollider), typeof(UIDragObject), typeof(TweenRotation));
		go.GetComponent<BoxCollider>().enabled = false;
		go.GetComponent<TweenRotation>().enabled = false;
		return go;
	}

	static GameObject Find(PetSpaPanel shown, string name) { return shown.transform.Find(name).gameObject; }
	static Color Tint(PetSpaPanel shown, string name) { return Find(shown, name).GetComponent<UITexture>().color; }

	// Holds the tool over its target, one trigger stay a frame, until the step says it is done.
	static void Hold(GameObject tool, GameObject target, Func<bool> done)
	{
		// 600 frames bound the wait, and the final assert fails if the condition never held.
		for (int i = 0; i < 600 && !done(); i++)
		{
			tool.SendMessage("OnTriggerStay", target.GetComponent<BoxCollider>());
			EngineHost.Step();
		}
		Assert.True(done());
	}

	[Fact]
	public void ShampooBrushAndShowerLeadToTheTowelAndNextEndsTheSpa()
	{
		Scene.Navigation(GameState.petSpa, spa);
		PetSpaPanel shown = Scene.Shown<PetSpaPanel>();
		// Every table object, icons and hidden tools alike, starts gray.
		Assert.All(shown.screenObjects, t => Assert.Equal(Color.gray, t.color));
		GameObject shampoo = Find(shown, "Shampoo"), brush = Find(shown, "Brush"), shower = Find(shown, "Shower");
		GameObject dummy = Find(shown, "Dummy"), lather = Find(shown, "Lather");
		UIProgressBar bar = Scene.Shown<UIProgressBar>();

		// The shampoo is dragged and pressed before touching the dummy; the trigger stays then
		// feed the bar.
		shampoo.SendMessage("OnDrag", new Vector2(30f, 0f));
		shampoo.SendMessage("OnPress", true);
		shampoo.SendMessage("OnTriggerEnter", dummy.GetComponent<BoxCollider>());
		Hold(shampoo, dummy, () => bar.value > 0.01f);
		Assert.Equal(Color.gray, Tint(shown, "BrushIcon"));
		// The shampoo step ends when the shampoo's own collider switches off.
		Hold(shampoo, dummy, () => !shampoo.GetComponent<BoxCollider>().enabled);
		shampoo.SendMessage("OnPress", false);
		// 0.6 s after release the shampoo is back at its start position with its controller off.
		EngineHost.Run(0.6f);
		Assert.Equal(new Vector3(100f, 50f, 0f), shampoo.transform.position);
		Assert.False(shampoo.GetComponent<ToolController4>().enabled);
		Assert.Equal(Color.gray, Tint(shown, "ShampooIcon"));
		Assert.Equal(Color.white, Tint(shown, "BrushIcon"));
		Assert.True(brush.GetComponent<BoxCollider>().enabled && Find(shown, "BrushHint").activeSelf);

		// The brush's press and release come through ToolController4; released, it does nothing.
		brush.SendMessage("OnPress", true);
		Assert.False(Find(shown, "BrushHint").activeSelf);
		Assert.Equal(Resources.Load<Texture>("Spa/HoldingBrush"), Scene.Shown<ApplyBrush>().GetComponent<UITexture>().mainTexture);
		Hold(brush.transform.GetChild(0).gameObject, lather, () => bar.value > 0.1f);
		brush.SendMessage("OnPress", false);
		float alpha = lather.GetComponent<UITexture>().alpha;
		// Once released, a stay leaves the lather alpha unchanged.
		brush.transform.GetChild(0).SendMessage("OnTriggerStay", lather.GetComponent<BoxCollider>());
		Assert.Equal(alpha, lather.GetComponent<UITexture>().alpha);
		brush.SendMessage("OnPress", true);
		Hold(brush.transform.GetChild(0).gameObject, lather, () => !brush.GetComponent<BoxCollider>().enabled);
		// Finishing the brush hides the dots and the dirt and hands over to the shower.
		Assert.False(Find(shown, "Dots").activeSelf || Find(shown, "Dirt1").activeSelf);
		Assert.Equal(Color.gray, Tint(shown, "BrushIcon"));
		Assert.Equal(Color.white, Tint(shown, "ShowerIcon"));
		Assert.True(shower.GetComponent<BoxCollider>().enabled && Find(shown, "ShowerHint").activeSelf);

		// Pressing the shower starts the shared particles and releasing it stops them.
		shower.SendMessage("OnPress", true);
		Assert.True(Find(shown, "Particles").GetComponent<ParticleEmitter>().emit);
		Hold(shower.transform.GetChild(0).gameObject, lather, () => bar.value > 0.1f);
		shower.SendMessage("OnPress", false);
		Assert.False(Find(shown, "Particles").GetComponent<ParticleEmitter>().emit);
		shower.SendMessage("OnPress", true);
		// The shower step ends when the lather itself is hidden, and it also empties the bar.
		Hold(shower.transform.GetChild(0).gameObject, lather, () => !lather.activeSelf);
		Assert.False(shower.GetComponent<BoxCollider>().enabled);
		Assert.Equal(Color.gray, Tint(shown, "ShowerIcon"));
		Assert.Equal(Color.white, Tint(shown, "TowelIcon"));
		Assert.True(Find(shown, "TowelTool").GetComponent<BoxCollider>().enabled && Find(shown, "TowelHint").activeSelf);
		Assert.Equal(0f, bar.value);

		// Next shows the final panel and hides the tools listed in objToOff.
		shown.OnNextButtonClicked();
		Assert.True(Find(shown, "Final").activeSelf);
		Assert.False(shampoo.activeSelf || brush.activeSelf || shower.activeSelf);
	}

	[Fact]
	public void TheShampooFillsOnlyWhileHeldOverTheDummy()
	{
		Scene.Navigation(GameState.petSpa, spa);
		PetSpaPanel shown = Scene.Shown<PetSpaPanel>();
		GameObject shampoo = Find(shown, "Shampoo"), dummy = Find(shown, "Dummy");
		// Without a press, entering and staying over the dummy leaves both the bar and the fade at
		// 0.
		shampoo.SendMessage("OnTriggerEnter", dummy.GetComponent<BoxCollider>());
		shampoo.SendMessage("OnTriggerStay", dummy.GetComponent<BoxCollider>());
		EngineHost.Run(2f);
		Assert.Equal(0f, Scene.Shown<UIProgressBar>().value);
		Assert.Equal(0f, dummy.GetComponent<TweenAlpha>().alpha);

		// Leaving the dummy stops its fade, so the step cannot end until the tool comes back.
		shampoo.SendMessage("OnPress", true);
		shampoo.SendMessage("OnTriggerEnter", dummy.GetComponent<BoxCollider>());
		EngineHost.Run(0.3f);
		shampoo.SendMessage("OnTriggerExit", dummy.GetComponent<BoxCollider>());
		float alpha = dummy.GetComponent<TweenAlpha>().alpha;
		EngineHost.Run(2f);
		Assert.Equal(alpha, dummy.GetComponent<TweenAlpha>().alpha);
		Assert.True(alpha > 0f && alpha < 0.99f);
		// A stay after the exit does not end the step, so the brush icon is still gray.
		shampoo.SendMessage("OnTriggerStay", dummy.GetComponent<BoxCollider>());
		Assert.Equal(Color.gray, Tint(shown, "BrushIcon"));
	}

	[Fact]
	public void SpongeAndShower1BringOnTheirStepsAndMoveTheCat()
	{
		Scene.Navigation(GameState.petSpa, spa);
		PetSpaPanel shown = Scene.Shown<PetSpaPanel>();
		GameObject sponge = Find(shown, "Sponge"), shower1 = Find(shown, "Shower1"), lather = Find(shown, "Lather");
		// The sponge is pressed and then held over the lather until it hides itself.
		sponge.SendMessage("OnPress", true);
		Hold(sponge, lather, () => !sponge.activeSelf);
		Assert.True(shower1.activeSelf);
		Assert.Equal(Color.white, Tint(shown, "Shower1"));
		// With the character a fresh GameManager holds, the cat pair plays, the cat dirt fades out
		// and the dog dirt stays full.
		Assert.True(shown.catEars.isPlaying && shown.catTail.isPlaying);
		Assert.False(shown.dogEars.isPlaying || shown.dogTail.isPlaying);
		Assert.True(Tint(shown, "CatDirt").a < 0.01f);
		Assert.Equal(1f, Tint(shown, "DogDirt").a);
		Assert.False(Find(shown, "Towel").activeSelf);

		// Stopped so the next assert shows the shower1 step playing them again.
		shown.catEars.Stop();
		shown.catTail.Stop();
		float drops = Tint(shown, "CatDrops").a;
		shower1.SendMessage("OnPress", true);
		Assert.False(Find(shown, "Shower1Hint").activeSelf);
		Hold(shower1.transform.GetChild(0).gameObject, lather, () => !shower1.activeSelf);
		Assert.True(Find(shown, "Towel").activeSelf);
		Assert.Equal(Color.white, Tint(shown, "Towel"));
		Assert.True(shown.catEars.isPlaying && shown.catTail.isPlaying);
		Assert.False(shown.dogEars.isPlaying);
		// The shower1 step raises the cat drops' alpha by more than 0.9 and leaves the dog drops
		// at 1.
		Assert.True(Tint(shown, "CatDrops").a > drops + 0.9f);
		Assert.Equal(1f, Tint(shown, "DogDrops").a);
	}

	[Fact]
	public void ADogGetsTheDogDirtAndMovements()
	{
		Scene.Navigation(GameState.petSpa, spa);
		// Character 3 takes the dog path: the dog pair plays and the dog dirt fades, while the cat
		// side is left alone.
		GameManager.Instance.CharacterNumber = 3;
		PetSpaPanel shown = Scene.Shown<PetSpaPanel>();
		GameObject sponge = Find(shown, "Sponge");
		sponge.SendMessage("OnPress", true);
		Hold(sponge, Find(shown, "Lather"), () => !sponge.activeSelf);
		Assert.True(shown.dogEars.isPlaying && shown.dogTail.isPlaying);
		Assert.False(shown.catEars.isPlaying || shown.catTail.isPlaying);
		Assert.True(Tint(shown, "DogDirt").a < 0.01f);
		Assert.Equal(1f, Tint(shown, "CatDirt").a);
	}
}
