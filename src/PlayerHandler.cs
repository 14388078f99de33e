/*
 * Runs turn order for the listed movers. It waits for a player-count choice, marks the unused
 * trailing entries dead, then passes isTurn and the active camera to the next living mover
 * whenever the current one sets hasGone. The game ends when the rotation comes back to the mover
 * that just finished. After that, Update does nothing and OnGUI offers a return to the main menu
 * or quit.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerHandler : MonoBehaviour {
	public List<Transform> players;
	public GUISkin gStyle;
	public Texture gameOverScreen;
	
	private int currentPlayer;
	private bool gameIsOn, gameOver;
	private List<APlayer> playerScripts = new List<APlayer>();
	
	// Use this for initialization
	void Start () {
		foreach (Transform i in players) {
			APlayer pScript = i.GetComponent<APlayer>();
			playerScripts.Add(pScript);
			// Every camera starts off, so only the current mover's view renders.
			pScript.pCamera.camera.enabled=false;
		}
		// Turn order starts at index 1, not 0.
		currentPlayer = 1;
		playerScripts[currentPlayer].pCamera.camera.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (gameOver) {
			return;
		}
		if (playerScripts[currentPlayer].hasGone) {
			APlayer temp = playerScripts[currentPlayer];
			// Advances cyclically and skips dead movers. With entries 0..3 and only 1 and 3 alive,
			// going from 3 lands on 1.
			do {
				currentPlayer = (currentPlayer+1)%playerScripts.Count;
			} while (playerScripts[currentPlayer].isDead);
			// Arriving back at the same mover means no other living mover remains.
			if (temp.Equals(playerScripts[currentPlayer])) {
				gameOver = true;
			}
			temp.hasGone = false;
			temp.isTurn=false;
			temp.pCamera.camera.enabled=false;
			playerScripts[currentPlayer].isTurn=true;
			playerScripts[currentPlayer].pCamera.camera.enabled=true;
		}
	}
	
	void OnGUI() {
		// No isTurn is set until a count is chosen, so nobody can move before this.
		if (!gameIsOn) {
			GUI.Label (new Rect(Screen.width/2 - 60, Screen.height/2,200,100), "How Many Players?", gStyle.label);
			if (GUI.Button (new Rect(Screen.width/2 - 60, Screen.height/2+50, 100, 50), "One", gStyle.button)) {
				// Each choice removes that many entries from the end of the list; "Four" removes
				// none.
				removePlayers(3);
				gameIsOn=true;
				playerScripts[currentPlayer].isTurn=true;
			}
			else if (GUI.Button(new Rect(Screen.width/2 - 60, Screen.height/2+100, 100, 50), "Two", gStyle.button)) {
				removePlayers(2);
				gameIsOn=true;
				playerScripts[currentPlayer].isTurn=true;
			}
			else if (GUI.Button(new Rect(Screen.width/2 + 40, Screen.height/2+50, 100, 50), "Three", gStyle.button)) {
				removePlayers(1);
				gameIsOn=true;
				playerScripts[currentPlayer].isTurn=true;
			}
			else if (GUI.Button(new Rect(Screen.width/2 + 40, Screen.height/2+100, 100, 50), "Four", gStyle.button)) {
				gameIsOn=true;
				playerScripts[currentPlayer].isTurn=true;
			}
		}
		
		if (gameOver) {
			GUI.Label(new Rect(Screen.width/2-50,Screen.height/2,200,100), gameOverScreen, gStyle.label);
			if (GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-100,300,30), "Main Menu", gStyle.button)) {
				Application.LoadLevel(0);
				Destroy(this.transform.gameObject);
			}
			if (GUI.Button(new Rect(Screen.width/2-100,Screen.height/2-70,300,30), "Quit", gStyle.button)) {
				Application.Quit();
			}
		}
	} //OnGUI
	
	void removePlayers(int k) {
		// Asking to remove more than all entries except index 0 removes every entry from index 1
		// up.
		if (k>playerScripts.Count-1) {
			for (int i=1; i<playerScripts.Count; i++) {
				playerScripts[i].isDead=true;
				players[i].transform.position = Vector3.zero;
				// Lowering the node count keeps removed movers out of branch weighting and token
				// spacing.
				playerScripts[i].nodeScript.playersOnNode--;
			}
		} else {
			// Counts down from the last index. For Count 5 and k 2, this removes entries 4 and 3.
			for (int i=playerScripts.Count-1; i>playerScripts.Count-k-1; i--) {
				playerScripts[i].isDead=true;
				players[i].transform.position=Vector3.zero;
				playerScripts[i].nodeScript.playersOnNode--;
			}
		}
	}
} //PlayerHandler
