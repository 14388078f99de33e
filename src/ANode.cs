/*
 * Abstract base for board nodes, which form a chain through nextNode. Each node counts the players
 * standing on it and holds the letPass, show, costMove and isBear flags that movers and branch
 * nodes use to halt or steer movement. It also owns the pickup object placed on it.
 */
using UnityEngine;

public abstract class ANode : MonoBehaviour {
	
	public GUISkin gStyle;
	
	public Transform nextNode;
	public int playersOnNode;
	public int pathLabel;
	public bool letPass;
	public bool show, costMove;
	public bool isBear;
	
	public GameObject emptyPowerUp;
	public GameObject powerUp;
	
	public GameObject currentPowerUp;
	public APower powerScript;
	public abstract void Start();
	public abstract void Update();
	
	/// <summary>
	/// Hands the node's power to the player. A real pickup is consumed and replaced by a fresh
	/// empty placeholder parented to this node. Subclass Start must create currentPowerUp and
	/// powerScript before this is first called.
	/// </summary>
	public void giveMeThePower(APlayer player) {
		if (powerScript.isEmpty) {
			powerScript.giveHimThePower(player);
		} else {
			powerScript.giveHimThePower(player);
			Destroy (currentPowerUp);
			currentPowerUp = (GameObject)Instantiate(emptyPowerUp, transform.position, transform.rotation);
			powerScript = currentPowerUp.GetComponent<APower>();
			currentPowerUp.transform.parent = transform;		
		}
	}
	
	public abstract int howManyPlayers(int i);
	
	public abstract void makePowers (int i, int turnsGone);
} //ANode
