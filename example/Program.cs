// The host's part: it builds the scene roots that the game finds by name, puts the launcher in
// the scene, names the player's data file and runs the frames. The game itself is in src/.
using System;
using UnityEngine;

PlayerPrefs.UseFile(args.Length > 0 ? args[0] : "player.txt");
GameObject root = new GameObject("NGUIRootUI");
new GameObject("BottomAnchor").transform.parent = root.transform;
new GameObject("CenterAnchor").transform.parent = root.transform;
new GameObject("AppLauncher").AddComponent<CookyAppLaucher>();

FrameDriver.RunFrames(10);
FrameDriver.Pause(true);
FrameDriver.Pause(false);
FrameDriver.RunSeconds(1);
Console.WriteLine(FrameDriver.Hierarchy());
