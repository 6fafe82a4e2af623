// The start: plays the game from its first scene through the engine stand-in, as the Unity player
// would, and prints what each step shows and what went to the stand-ins.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	static void Show(string what) { Console.WriteLine("== " + what); }

	public static int Main()
	{
		Engine.Reset();
		Scenes.Register();
		// The settings XML comes from this machine: the file shipped with the game.
		string xml = new Uri(Path.Combine(AppContext.BaseDirectory, "Resources", "allcomman.xml")).AbsoluteUri;
		// Both URLs name the same local file, so the first read in LoadXMLData normally succeeds
		// and neither the backup nor the Resources fallback is reached.
		AdIDs.XML_Url = xml;
		AdIDs.Backup_XML_Url = xml;

		Application.LoadLevel(Scenes.First);
		Engine.Frame();
		// RunUntil steps 1/60 s a frame, so 5 seconds is about 300 frames. Its result is not
		// checked, so a level that never loads shows only in the printed level name.
		Host.RunUntil(() => Application.loadedLevelName == "Menu", 5);
		Show("level " + Application.loadedLevelName + ", ad unit " + AdIDs.Admob_ID + ", publisher " + OBMENOAdsManager.Instance.PublisherName);

		Engine.Run(3);
		Host.Tap(Host.Centre("playBtn"));
		Show("tapped Play: level " + Application.loadedLevelName + ", next " + Loading.levelName);
		Host.RunUntil(() => Application.loadedLevelName == "HorseSelection", 5);
		Engine.Frame();
		Show("level " + Application.loadedLevelName + ", coins label " + GameObject.Find("CoinsText").guiText.text);

		Engine.Run(2);
		Host.Tap(Host.Centre("Menuplay"));
		Host.RunUntil(() => Application.loadedLevelName == "Game", 5);
		Engine.Run(1);
		GameObject rider = GameObject.Find("Player");
		Show("level Game, rider " + rider.GetComponent<PlyerMStright>().GetType().Name + " at " + rider.transform.position);

		Engine.Run(1);
		// The host presses, runs one frame at the moved point, then releases. That makes a
		// 120-pixel drag straight up at x 640, checked afterwards through the Animator's Jump
		// flag.
		Host.Swipe(new Vector2(640, 300), new Vector2(640, 420));
		Show("swipe up: Jump " + rider.GetComponent<Animator>().GetBool("Jump") + ", " + GameObject.Find("DistanceText").guiText.text);

		// Host.Contacts does the physics engine's part each frame, sending OnTriggerEnter for each
		// newly overlapped coin, rock or pickup. The wait ends when the try-again panel turns
		// active or after 20 seconds.
		Host.RunUntil(() => { Host.Contacts(rider); return LoopTrackCs.mee.TryAgainGUI.activeSelf; }, 20);
		Show("run over at " + rider.transform.position + ": " + GameObject.Find("DistanceText").guiText.text + ", coins picked up " + Gui_PlayArea.gui.Coins);
		Engine.Run(2);
		Show("try-again panel: distance " + LoopTrackCs.mee.distanceTravelled.text + ", best " + LoopTrackCs.mee.bestDistance.text + ", total coins " + LoopTrackCs.mee.coinsCollected.text);

		Show("interstitials requested " + string.Join(", ", AdMobAndroid.Requests) + "; shown " + AdMobAndroid.Displayed);
		Show("Android calls: " + string.Join("; ", Engine.AndroidCalls));
		Show("levels loaded: " + string.Join(", ", Engine.LoadedLevels));
		Show("script exceptions: " + Engine.Exceptions.Count);
		// The exit code counts only script exceptions: 1 if any was recorded, else 0, even when a
		// wait above timed out.
		return Engine.Exceptions.Count == 0 ? 0 : 1;
	}
}
