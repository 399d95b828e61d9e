// Plays the scene's part: builds what the scripts look for, moves the player as its own controller
// (not part of this code) would, and runs 300 frames in real time.
using System;
using System.Linq;
using UnityEngine;

// Sets up a block generator that follows the player, a camera, a fade and ten stars. It then steps
// 300 frames, each moving the player left and passing along any typed A key, and prints a report
// every 30 frames.
var generator = new GameObject("Generator").AddComponent<BlockGenerator>();
var player = generator.player = new("Player");
generator.generateDistance = 30;
generator.blockNormal = new("BlockNormal");
generator.blockWalk = new("BlockWalk");
generator.blockFly = new("BlockFly");
// Sent only after the player, distance and all three block templates are assigned.
generator.gameObject.SendMessage("SetActive");
var camera = new GameObject("Camera").AddComponent<CameraLookAt>();
camera.delY = -3;
camera.delZ = 10;
new GameObject("Fade").AddComponent<Fading>().fadeOutTexture = new();
for (int i = 0; i < 10; i++)
	new GameObject("Star").AddComponent<StarControl>();

// Names must match exactly, so spawned copies are counted by their "(Clone)" suffix.
int Count(string name) => GameObject.scene.Count(o => o.name == name);
for (int frame = 1; frame <= 300; frame++)
{
	// At 0.1 per frame, the player moves 30 units left over the run.
	player.transform.position += new Vector3(-0.1f, 0, 0);
	// KeyAvailable throws on redirected input, so that check comes first; ReadKey(true) reads the
	// key without echoing it.
	bool typedA = !Console.IsInputRedirected && Console.KeyAvailable && Console.ReadKey(true).Key == ConsoleKey.A;
	GameObject.Frame(1 / 60f, typedA ? [KeyCode.A] : []);
	System.Threading.Thread.Sleep(16);
	var view = camera.transform.position;
	// Ten report lines in all.
	if (frame % 30 == 0)
		Console.WriteLine($"frame {frame}: player {player.transform.position.x:F1}, generator {generator.transform.position.x}, blocks "
			+ $"{Count("BlockNormal(Clone)")}/{Count("BlockWalk(Clone)")}/{Count("BlockFly(Clone)")}, camera ({view.x:F1}, {view.y:F1}, "
			+ $"{view.z:F1}), stars {Count("Star")}, fade {(GUI.drawn.Count > 0 ? GUI.drawn[0].a.ToString("F2") : "none")}");
}
