/*
 * xUnit tests drive the scripts through the stub's frame loop. Each test builds objects in the
 * shared static scene, calls GameObject.Frame with a time step and pressed keys, and checks
 * positions, clone counts or the GUI alphas recorded in that frame. The constructor empties the
 * scene because the list is static, and xUnit creates a new class instance for each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests
{
	public ScriptTests() => GameObject.scene.Clear();

	/// <summary>
	/// Instantiate names each copy after its original plus "(Clone)", so this counts only
	/// instantiated copies and not the originals the test creates.
	/// </summary>
	static int Count(string name) => GameObject.scene.Count(o => o.name == name + "(Clone)");

	// The alphas drawn in frames of 1/8 s.
	static float[] Alphas(int frames, params KeyCode[] keys) => Enumerable.Range(0, frames).SelectMany(i => {
		// Keys count as pressed only in the first frame of the run, and GUI.drawn is cleared at
		// the start of each Frame, so each frame adds only its own draws.
		GameObject.Frame(0.125f, i == 0 ? keys : []);
		return GUI.drawn.Select(color => color.a).ToArray();
	}).ToArray();

	[Fact]
	public void BlocksAreLaidAlongMinusXOnlyWhileActiveWithAPlayer()
	{
		var generator = new GameObject("Generator").AddComponent<BlockGenerator>();
		generator.generateDistance = 30;
		generator.blockNormal = new("BlockNormal");
		generator.blockWalk = new("BlockWalk");
		generator.blockFly = new("BlockFly");
		var player = generator.player = new("Player");
		// This first frame runs Start on the generator before the SetActive and StopActive
		// messages arrive.
		GameObject.Frame(0);
		generator.gameObject.SendMessage("SetActive");
		generator.gameObject.SendMessage("StopActive");
		GameObject.Frame(0);
		generator.gameObject.SendMessage("SetActive");
		generator.player = null;
		GameObject.Frame(0);
		Assert.Equal(0, generator.transform.position.x);
		generator.player = player;
		for (int i = 0; i < 100; i++)
			GameObject.Frame(0);
		float x = generator.transform.position.x;
		Assert.InRange(x, -53, -30);
		Assert.Equal(-x, 3 * Count("BlockNormal") + 6 * (Count("BlockWalk") + Count("BlockFly")));
	}

	[Fact]
	public void CameraEasesBehindThePlayerAndTakesANewOne()
	{
		var player = new GameObject("Player") { transform = { position = new(10, 0, 0) } };
		var camera = new GameObject("Camera").AddComponent<CameraLookAt>();
		camera.delZ = 10;
		GameObject.Frame(0.1f);
		Assert.Equal(new Vector3(5, 0, -5), camera.transform.position);
		Object.Destroy(player);
		GameObject.Frame(0.1f);
		new GameObject("Player");
		GameObject.Frame(0.1f);
		Assert.Equal(new Vector3(2.5f, 0, -7.5f), camera.transform.position);
	}

	[Fact]
	public void FadeClearsInHalfASecondAndFadesAgainOnRequest()
	{
		var fading = new GameObject("Fade").AddComponent<Fading>();
		Assert.Equal(new[] { 0.75f, 0.5f, 0.25f, 0 }, Alphas(5));
		Assert.Equal(0.8f, fading.BeginFade(1));
		Assert.Equal(new[] { 0.25f }, Alphas(1));
		fading.gameObject.SendMessage("OnLevelWasLoaded");
		Assert.Equal(new[] { 0f }, Alphas(2));
		Assert.Equal(new[] { 0.25f, 0.5f, 0.25f, 0 }, Alphas(5, KeyCode.A));
	}

	[Fact]
	public void AboutThreeStarsInTenAreKept()
	{
		for (int i = 0; i < 2000; i++)
			new GameObject("Star").AddComponent<StarControl>();
		GameObject.Frame(0.1f);
		Assert.InRange(GameObject.scene.Count, 500, 700);
	}
}
