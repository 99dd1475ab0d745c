// The engine's part: builds the Main scene as its scene file would, runs frames, clicks and quits.
using System;
using System.Threading;
using UnityEngine;
using ObveZa.Main;
using ObveZa.MonoBehaviour.WWW.Json;
using ObveZa.Scene.Main;

// JsonManager gets this same address below, so every call it posts reaches the GameServer.
const string Url = "http://127.0.0.1:18080/";
new Server.GameServer (Url);

// Main is loaded before any component is added, as the scene file would be, so the first Run waits
// for startScene, Title.
Application.LoadLevel ("Main");
Add<MainManager> ().startScene = SceneManager.Scene.Title;
Add<SaveAndLoad> ().ApplicationVersion = 1;
Add<JsonManager> ().url = Url;
Add<SceneManager> ().fadeSprite = Add<UISprite> ();
Loading loading = Add<Loading> ();
loading.child = new GameObject ("Child");
loading.sprite = loading.child.AddComponent<UISprite> ();
loading.phase = new () { .5f, 1 };
loading.isFade = true;
HeaderManager header = Add<HeaderManager> ();
header.countLabel = Add<UILabel> ();
header.nameLabel = Add<UILabel> ();
SceneChange change = Add<SceneChange> ();
change.scene = SceneManager.Scene.Endless;
change.effect = SceneManager.Effect.FadeOut;
SceneBack back = Add<SceneBack> ();

Run ("Title");
Console.WriteLine ($"Header: {header.nameLabel.text}, {header.countLabel.text}");
change.gameObject.SendMessage ("OnClick");
Run ("Endless");
// args[0] is the new name, args[1] a level and args[2] a score; fewer than three args or a
// non-number stops the program with an exception.
SaveAndLoad.UpdateUserStatus (args [0]);
SaveAndLoad.SaveEndlessData (int.Parse (args [1]), int.Parse (args [2]));
back.gameObject.SendMessage ("OnClick");
Run ("Title");
Player.SendToAll ("OnApplicationQuit");
Run ("Title");
var top = SaveAndLoad.LoadEndlessData ().recordList [0];
Console.WriteLine ($"Top score: {top.score}, level {top.level}, {top.name}, {top.date}");

// Runs frames until the scene is open and every request is answered.
void Run (string scene)
{
	// The loop runs at least one frame, even when the scene is already open and nothing is
	// pending.
	do{
		Player.Frame ();
		Thread.Sleep (10);
	}while(Application.loadedLevelName != scene || JsonManager.ConnectCount > 0);
}

T Add<T> () where T : Component, new()
{
	return new GameObject (typeof (T).Name).AddComponent<T> ();
}
