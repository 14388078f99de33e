// The start: it does the engine's part and no more. It builds the three levels in code (no scene files),
// loads level 0, and plays what the user types: "space" or "escape" types that key, any other line clicks that button.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program {
	public const int framesPerLine = 3000; //enough for a move and the bear's move after it
	private static GUISkin skin = new GUISkin();
	
	public static void Main() {
		Console.WriteLine(Begin());
		string line;
		// Stops when the game quits or the input runs out.
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("\n" + Play(line));
		}
	}
	
	public static string Begin() {
		Application.levels = new Action[] { MenuLevel, () => Board(false), () => Board(true) };
		Application.quit = false;
		// The scene is static and kept objects stay in it, so it is emptied here for a second
		// Begin to start clean.
		GameObject.scene.Clear();
		Application.LoadLevel(0);
		// LoadLevel only asks; the menu is built in the first frame that Play runs.
		return Play(null);
	}
	
	//types or clicks the line, runs the frames, and tells what the screen shows and where each piece stands
	public static string Play(string line) {
		// The key or click lasts one frame, because each frame clears it afterwards.
		if (line == "space" || line == "escape") {
			Input.typed = line;
		} else {
			GUI.clicked = line;
		}
		for (int i = 0; i < framesPerLine; i++) {
			Application.Frame();
		}
		// Copied, because the next frame clears GUI.drawn.
		List<string> screen = new List<string>(GUI.drawn);
		foreach (GameObject g in GameObject.scene) {
			APlayer piece = g.GetComponent<APlayer>();
			if (piece != null) {
				screen.Add(piece.playerName + (piece.isDead ? ": out" : ": node " + piece.nodeScript.pathLabel));
			}
		}
		return string.Join("\n", screen);
	}
	
	private static void MenuLevel() {
		Menu menu = new GameObject().AddComponent<Menu>();
		menu.gStyle = skin;
		menu.logo = new Texture { name = "logo" };
	}
	
	//a ring of 16 nodes; on the advanced board node 4 is a fork whose branches, 16 and 17, join the ring again at node 5
	private static void Board(bool fork) {
		// Prefabs kept out of the scene, so the frame loop never runs them and they are only
		// copied.
		GameObject empty = new GameObject(false), speed = new GameObject(false);
		empty.AddComponent<emptyPowerUp>();
		speed.AddComponent<speedUpPower>();
		ANode[] nodes = new ANode[fork ? 18 : 16];
		for (int i = 0; i < nodes.Length; i++) {
			GameObject g = new GameObject();
			nodes[i] = fork && i == 4 ? g.AddComponent<TwoWayNode>() : g.AddComponent<OneWayNode>();
			// Both branches stand at the angle halfway between nodes 4 and 5, node 16 outside the
			// radius-5 ring at 6 and node 17 inside it at 4.
			double angle = (i < 16 ? i : 4.5) * Math.PI / 8, radius = i < 16 ? 5 : i == 16 ? 6 : 4;
			g.transform.position = new Vector3((float)(radius * Math.Cos(angle)), 0, (float)(radius * Math.Sin(angle)));
			nodes[i].pathLabel = i;
			nodes[i].gStyle = skin;
			nodes[i].emptyPowerUp = empty;
			nodes[i].powerUp = speed;
		}
		for (int i = 0; i < nodes.Length; i++) {
			// Node 15 wraps to 0, and both branches lead on to node 5.
			nodes[i].nextNode = nodes[i < 16 ? (i + 1) % 16 : 5].transform;
		}
		if (fork) {
			TwoWayNode twoWay = (TwoWayNode)nodes[4];
			twoWay.leftNode = nodes[16].transform;
			// Until a branch is chosen, the fork's next node is the right one.
			twoWay.rightNode = twoWay.nextNode = nodes[17].transform;
		}
		PlayerHandler handler = new GameObject().AddComponent<PlayerHandler>();
		handler.gStyle = skin;
		handler.gameOverScreen = new Texture { name = "Game Over" };
		handler.players = new List<Transform>();
		BearScript bear = Piece<BearScript>("Bear", handler);
		bear.start = nodes[13].transform;
		bear.players = new List<Transform>();
		for (int i = 1; i <= 4; i++) {
			PlayerScript player = Piece<PlayerScript>("Player " + i, handler);
			player.start = nodes[0].transform;
			bear.players.Add(player.transform);
		}
	}
	
	private static T Piece<T>(string name, PlayerHandler handler) where T : APlayer, new() {
		T piece = new GameObject().AddComponent<T>();
		piece.playerName = name;
		piece.gStyle = skin;
		piece.pCamera = new GameObject().AddComponent<Camera>();
		handler.players.Add(piece.transform);
		return piece;
	}
} //Program
