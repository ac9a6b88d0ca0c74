/*
 * Checks helper scripts outside the game flow: the MobilePaint canvas and its tools, a brush
 * dialog close button, GUI scaling, rotation and scale helpers, and a tangent solver. Each test
 * works on objects it builds itself, with EngineHost setting the screen size and running frames.
 */
using ixbeZa;
using quaraVan;
using UnityEngine;
using Xunit;

public class LibraryTests
{
	public LibraryTests()
	{
		// No managers are set up here; the setscale check creates its own GameManager.
		Scene.NewWorld();
	}

	static MobilePaint Canvas(int size)
	{
		// The object stays inactive while the renderer and the white texture are set up, so
		// MobilePaint first runs with its material in place; one step then lets its setup finish.
		GameObject go = new GameObject("Canvas");
		go.SetActive(false);
		Texture2D white = new Texture2D(size, size);
		Color[] pixels = white.GetPixels();
		for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white;
		white.SetPixels(pixels);
		go.AddComponent<MeshRenderer>().material = new Material { mainTexture = white };
		MobilePaint paint = go.AddComponent<MobilePaint>();
		go.SetActive(true);
		EngineHost.Step();
		return paint;
	}

	/// <summary>
	/// Reads the texture the renderer currently shows, which painting changes only after an update.
	/// </summary>
	static Texture2D Shown(MobilePaint paint) { return (Texture2D)paint.GetComponent<Renderer>().material.mainTexture; }

	[Fact]
	public void RandomPainterPaintsTheCanvasEachFrame()
	{
		MobilePaint paint = Canvas(64);
		// The screen is made the canvas size before RandomPainter starts painting.
		EngineHost.SetScreen(64, 64);
		paint.gameObject.AddComponent<RandomPainter>().mobilePaint = paint;
		Color[] before = Shown(paint).GetPixels();
		EngineHost.Run(0.2f);
		Assert.NotEqual(before, Shown(paint).GetPixels());
	}

	[Fact]
	public void CirclesAndLinesShowAfterTheUpdateAndLeaveTheRestAlone()
	{
		MobilePaint paint = Canvas(64);
		paint.paintColor = Color.red;
		paint.brushSize = 3;
		paint.DrawCircle(20, 20);
		paint.brushSize = 1;
		paint.DrawLine(new Vector2(5, 40), new Vector2(15, 40));
		// Drawing has not reached the shown texture yet; it appears only after textureNeedsUpdate
		// is set and a frame runs.
		Assert.Equal(Color.white, Shown(paint).GetPixel(20, 20));
		paint.textureNeedsUpdate = true;
		EngineHost.Step();
		Texture2D canvas = Shown(paint);
		// A size 3 circle at (20,20) covers (22,20) but not (20,24), a size 1 line along y 40
		// covers (10,40) but not (10,42), and (40,10) stays untouched.
		Assert.Equal(Color.red, canvas.GetPixel(20, 20));
		Assert.Equal(Color.red, canvas.GetPixel(22, 20));
		Assert.Equal(Color.white, canvas.GetPixel(20, 24));
		Assert.Equal(Color.red, canvas.GetPixel(10, 40));
		Assert.Equal(Color.white, canvas.GetPixel(10, 42));
		Assert.Equal(Color.white, canvas.GetPixel(40, 10));
	}

	[Fact]
	public void PaintToolsClampTheBrushAndLerpOntoABytes()
	{
		// ClampBrushInt(size, min, max) returns min below the range, max above it, and the size
		// itself inside it.
		Assert.Equal(4, PaintTools.ClampBrushInt(1, 4, 10));
		Assert.Equal(10, PaintTools.ClampBrushInt(12, 4, 10));
		Assert.Equal(7, PaintTools.ClampBrushInt(7, 4, 10));
		// The brush size is checked first, so it wins over a smaller max.
		Assert.Equal(8, PaintTools.ClampBrushInt(3, 8, 5));

		// LerpByte maps a value's place between two ends onto 0..255; halfway gives 127 one way
		// and 128 the other, and values past either end clamp to 0 or 255, also for a reversed
		// range such as 100 to 10.
		Assert.Equal(127, PaintTools.LerpByte(0, 100, 50));
		Assert.Equal(255, PaintTools.LerpByte(0, 100, 100));
		Assert.Equal(0, PaintTools.LerpByte(10, 100, 5));
		Assert.Equal(255, PaintTools.LerpByte(10, 100, 150));
		Assert.Equal(128, PaintTools.LerpByte(100, 0, 50));
		Assert.Equal(255, PaintTools.LerpByte(100, 0, 0));
		Assert.Equal(255, PaintTools.LerpByte(100, 10, 5));
		Assert.Equal(0, PaintTools.LerpByte(100, 10, 150));
	}

	[Fact]
	public void ClosingTheBrushDialogTogglesItsBackgroundAfterADelay()
	{
		GameObject background = new GameObject("Modal");
		GameObject function = new GameObject("Function", typeof(CustomBrushDialog));
		function.GetComponent<CustomBrushDialog>().modalBackground = background;
		GameObject close = new GameObject("Close", typeof(GUITexture), typeof(CloseCustomBrushDialog));
		close.GetComponent<CloseCustomBrushDialog>().functionButton = function;

		// The click hides the close button's own GUITexture; the background, active since
		// creation, turns off between 0.3 and 0.5 s, and the close button comes back with it.
		close.SendMessage("OnMouseDown");
		Assert.False(close.GetComponent<GUITexture>().enabled);
		EngineHost.Run(0.3f);
		Assert.True(background.activeSelf);
		EngineHost.Run(0.2f);
		Assert.False(background.activeSelf);
		Assert.True(close.GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void GUIScalerScalesOnceByScreenHeightAndRemovesItself()
	{
		// At screen height 1080 the factor is 2.25: inset (10,20,100,40) becomes (22.5,45,225,90),
		// offset (4,8) becomes (9,18), and font size 20 becomes 45, after which each GUIScaler
		// removes itself.
		EngineHost.SetScreen(1920, 1080);
		GameObject texture = new GameObject("Texture", typeof(GUITexture));
		texture.GetComponent<GUITexture>().pixelInset = new Rect(10, 20, 100, 40);
		texture.AddComponent<GUIScaler>();
		GameObject text = new GameObject("Text", typeof(GUIText));
		text.GetComponent<GUIText>().pixelOffset = new Vector2(4, 8);
		text.GetComponent<GUIText>().fontSize = 20;
		text.AddComponent<GUIScaler>();
		EngineHost.Run(0.1f);

		Rect inset = texture.GetComponent<GUITexture>().pixelInset;
		Assert.Equal(new[] { 22.5f, 45f, 225f, 90f }, new[] { inset.x, inset.y, inset.width, inset.height });
		Assert.Equal(new Vector2(9, 18), text.GetComponent<GUIText>().pixelOffset);
		Assert.Equal(45, text.GetComponent<GUIText>().fontSize);
		Assert.Null(texture.GetComponent<GUIScaler>());
		Assert.Null(text.GetComponent<GUIScaler>());
	}

	[Fact]
	public void RotatorSpinControlAndScaleFollowTheirInputs()
	{
		ObjectRotator rotator = new GameObject("Rotator", typeof(ObjectRotator)).GetComponent<ObjectRotator>();
		// 90 degrees per second for one second turns y to 90.
		rotator.rotateSpeed = 90f;
		EngineHost.Run(1f);
		Assert.Equal(90f, rotator.transform.localEulerAngles.y, 2);

		GameObject spinner = new GameObject("Spinner", typeof(TweenRotation), typeof(rotateAnimControl));
		TweenRotation spin = spinner.GetComponent<TweenRotation>();
		spin.to = new Vector3(0, 0, 360);
		spin.duration = 4f;
		// onClick holds the spin tween at its start, and onRelease lets it turn.
		spinner.GetComponent<rotateAnimControl>().onClick();
		EngineHost.Run(1f);
		Assert.Equal(0f, spinner.transform.localEulerAngles.z);
		spinner.GetComponent<rotateAnimControl>().onRelease();
		EngineHost.Run(1f);
		Assert.True(spinner.transform.localEulerAngles.z > 0);

		// setscale reads GameManager.Instance, so one is created first.
		new GameObject("GameManager", typeof(GameManager));
		setscale scale = new GameObject("Base", typeof(setscale)).GetComponent<setscale>();
		// Character numbers 0 to 3 each have their own scale; any other number, such as 7, takes
		// the last one.
		Vector3[] expected = { new Vector3(594, 590, 1), new Vector3(652, 552, 1), new Vector3(554, 556, 1), new Vector3(530, 530, 1) };
		for (int i = 0; i < 4; i++)
		{
			GameManager.Instance.characterNumber = i;
			scale.setS();
			Assert.Equal(expected[i], scale.transform.localScale);
		}
		GameManager.Instance.characterNumber = 7;
		scale.setS();
		Assert.Equal(expected[3], scale.transform.localScale);
	}

	[Fact]
	public void TangentsAreUnitPerpendicularAndFlippedForMirroredUVs()
	{
		Mesh mesh = new Mesh();
		mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0), new Vector3(2, 1, 0) };
		// The first normal has length 2, yet its tangent must still come out unit length and
		// perpendicular to it.
		mesh.normals = new[] { new Vector3(0, 0, 2), new Vector3(0, 0, 1), new Vector3(0, 0, 1), new Vector3(0, 0, 1), new Vector3(0, 0, 1), new Vector3(0, 0, 1) };
		// The second triangle's U runs against x: a mirrored copy.
		mesh.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, 0), new Vector2(1, 1) };
		mesh.triangles = new[] { 0, 1, 2, 3, 4, 5 };
		Vector4[] tangents = TangentSolver.Solve(mesh);
		for (int i = 0; i < 6; i++)
		{
			Vector3 t = new Vector3(tangents[i].x, tangents[i].y, tangents[i].z);
			Assert.Equal(1f, t.magnitude, 4);
			Assert.Equal(0f, Vector3.Dot(t, mesh.normals[i]), 4);
		}
		// w is 1 for the unmirrored triangle and -1 for the mirrored one.
		Assert.Equal(1f, tangents[0].w);
		Assert.Equal(-1f, tangents[3].w);
	}
}
