/*
 * Human-controlled mover that rolls moves when space is pressed on its turn. It walks node to
 * node, moving its occupancy count along and collecting each node's power on arrival. It sets
 * hasGone when the moves run out. At a closed branch it sets the node's show flag and waits for
 * the Left/Right buttons.
 */
using UnityEngine;

public class PlayerScript : APlayer {
	public Transform start;
	
	// Use this for initialization
	public override void Start () {
		nodeScript = start.GetComponent<ANode>();
		currentNode=start;
		nextNode = nodeScript.nextNode;
		// Registers on the start node before spacing, so each player sits playersOnNode units to
		// the side along x.
		nodeScript.playersOnNode++;
		distBetweenPoints = Vector3.Distance(currentNode.position, nextNode.position);
		transform.position = new Vector3(start.transform.position.x + nodeScript.playersOnNode, start.transform.position.y, start.transform.position.z);
		pCamera.transform.position = new Vector3(transform.position.x-15,transform.position.y+28, transform.position.z-1.6f);
	}
	
	// Update is called once per frame
	public override void Update () {
		if (toMove>0) {
			if (nodeScript.letPass) {
				transform.position = Vector3.Lerp(currentNode.position, nextNode.position, (float)time/distBetweenPoints);
				time+=deltaTime;
				if (transform.position == nextNode.position) {
					// Occupancy moves with the player, which TwoWayNode's closing rule and
					// howManyPlayers depend on.
					nodeScript.playersOnNode--;
					currentNode=nextNode;
					nodeScript = currentNode.GetComponent<ANode>();
					nextNode = nodeScript.nextNode;
					distBetweenPoints = Vector3.Distance(currentNode.position, nextNode.position);
					time=0;
					nodeScript.playersOnNode++;
					nodeScript.giveMeThePower(this);
					if (nodeScript.costMove) {
						// Only nodes with costMove use up a move; entering a TwoWayNode costs
						// nothing.
						toMove--;
					}
					if (toMove==0) {
						// The camera position is saved and restored so the sideways shift doesn't
						// move the view.
						Vector3 v = pCamera.transform.position;
						transform.position = new Vector3(transform.position.x + nodeScript.playersOnNode, transform.position.y, transform.position.z);
						pCamera.transform.position = v;
						hasGone=true;
					}
				} 
				nextNode=nodeScript.nextNode;
			} else {
				// The player is halted at a closed branch, which shows the Left/Right buttons on
				// that node.
				nodeScript.show=true;
			}
		}
		
		if (Input.GetKeyDown("space") && toMove==0 && isTurn) {
			// Two 2..5 rolls give 4..10. Each full 10 speed orbs adds 3..5 more; for example, 25
			// orbs adds two extra rolls.
			toMove = Random.Range(2,6) + Random.Range(2,6);
			for (int i=0; i<Mathf.Floor(constSpeed/10); i++) {
				toMove += Random.Range(3,6);
			}
			Vector3 v = pCamera.transform.position;
			// Undoes the x offset applied when the last move ended, so movement starts from the
			// node's own line.
			transform.position = new Vector3(transform.position.x - nodeScript.playersOnNode, transform.position.y, transform.position.z);
			pCamera.transform.position = v;
		}
	} //Update
	void OnGUI() {
		if (isTurn) {
			GUI.Label (new Rect(Screen.width/2 - 25, 10,100,100), playerName, gStyle.label );
			GUI.Label(new Rect(0, 10, 125,25), "Moves left: "+toMove, gStyle.label);
			GUI.Label(new Rect(0, 35, 125,25), "Speed Orbs: "+constSpeed, gStyle.label);
		}
	}
} //PlayerScript
