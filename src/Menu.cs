/*
 * In-game menu that survives scene loads and switches between the main, map-choice and in-game
 * menus through three flags. Start leads to the map choice, which loads scene 1 or 2. Escape then
 * toggles the in-game menu, which can return to scene 0 or quit.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	
	public GUISkin gStyle;
	public Texture logo;
	
	private bool mapMenu, gameMenu, mainMenu=true;
	
	// Use this for initialization
	void Awake () {
		// Kept alive across Application.LoadLevel so the Escape menu works inside the loaded map.
		DontDestroyOnLoad(this.transform.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape is ignored while the main or map menu is showing, so it only toggles the
			// in-game menu.
			if (!mapMenu && !mainMenu) {
				gameMenu=!gameMenu;
			}
		}
	}
	void OnGUI() {
		if (mainMenu ||mapMenu) {
			GUI.Label(new Rect(Screen.width/2-200,Screen.height/2-60,660,190),logo);
		}
		if (mainMenu) {
			if (GUI.Button(new Rect((Screen.width/2)-100,Screen.height-100,300,30),"Start!",gStyle.button)) {
				mainMenu=false;
				mapMenu=true;
			}
			if (GUI.Button(new Rect((Screen.width/2)-100,Screen.height-50,300,30),"End!",gStyle.button)) {
				Application.Quit();
			}
		} else if (mapMenu) {
			if (GUI.Button(new Rect((Screen.width/2)-100,Screen.height-100,300,30),"Basic!",gStyle.button)) {
				// Clearing mapMenu leaves every flag false, so only the logo-free Escape menu can
				// appear afterwards.
				Application.LoadLevel(1);
				mapMenu=false;
			}
			if (GUI.Button(new Rect((Screen.width/2)-100,Screen.height-50,300,30),"Advanced!",gStyle.button)) {
				Application.LoadLevel(2);
				mapMenu=false;
			}
			if (GUI.Button(new Rect((Screen.width/2)-100,Screen.height-150,300,30),"Back",gStyle.button)) {
				mainMenu=true;
				mapMenu=false;
			}
		} else if (gameMenu) {
				if (GUI.Button(new Rect((Screen.width/2)-100,Screen.height/2-100,300,30),"Main Menu", gStyle.button)) {
					Application.LoadLevel(0);
					// Destroys this persistent object, since Awake keeps it alive through the
					// reload of scene 0.
					Destroy(this.transform.gameObject);
				}
				if (GUI.Button(new Rect((Screen.width/2)-100,Screen.height/2-70,300,30),"Quit", gStyle.button)) {
					Application.Quit();
				}				
			}
	
	
	}
} //class Menu
