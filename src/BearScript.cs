/*
 * A computer-run mover that rolls its own move count on its turn and walks the node chain. When a
 * branch node blocks it, it flags isBear so the node chooses the route. During its turn, any
 * living player whose node shares its pathLabel is killed. Finished moves and kills set hasGone
 * and raise turnsGone, which lengthens later rolls and feeds power spawning.
 */
using UnityEngine;
using System.Collections.Generic;

public class BearScript : APlayer {
	public Transform start;
	
	private int playersKilled;
	private int turnsGone;
	
	public List<Transform> players;
	private List<PlayerScript> playerScripts = new List<PlayerScript>();
	
	// Use this for initialization
	public override void Start () {
		nodeScript = start.GetComponent<ANode>();
		currentNode=start;
		nextNode = nodeScript.nextNode;
		distBetweenPoints = Vector3.Distance(currentNode.position, nextNode.position);
		
		
		foreach (Transform i in players) {
			playerScripts.Add(i.GetComponent<PlayerScript>());
		}
	}
	
	// Update is called once per frame
	public override void Update () {
		if (toMove>0) {
			if (nodeScript.letPass) {
				// Lerp clamps t at 1, so once time reaches the segment length the position lands
				// exactly on nextNode. That lets the arrival check pass. Movement is deltaTime
				// world units per frame.
				transform.position = Vector3.Lerp(currentNode.position, nextNode.position, (float)time/distBetweenPoints);
				time+=deltaTime;
				if (transform.position == nextNode.position) {
					currentNode=nextNode;
					nodeScript = currentNode.GetComponent<ANode>();
					nextNode = nodeScript.nextNode;
					distBetweenPoints = Vector3.Distance(currentNode.position, nextNode.position);
					time=0;
					if (nodeScript.costMove) {
						toMove--;
					}
					if (toMove==0) {
						transform.position = new Vector3(transform.position.x + nodeScript.playersOnNode, transform.position.y, transform.position.z);
						hasGone=true;
						turnsGone++;
						// Each finished move spawns pickups down the chain from the landing node,
						// starting from a budget of 60.
						nodeScript.makePowers(60, turnsGone);
					}
				}
				// Re-read every frame, so a route a branch node picks while the bear waits takes
				// effect.
				nextNode=nodeScript.nextNode;
			}
			else {
				// The bear is halted at a closed node. The flag lets that node's Update choose the
				// branch with more weighted players and reopen.
				nodeScript.isBear = true;
			}
		} else {
			if (isTurn && !hasGone) {
				// Two rolls of 1..3 plus turnsGone, then 3..5 more per kill. For example,
				// turnsGone 2 and one kill gives 7..13.
				int howFar = Random.Range(1, 4) + Random.Range(1,4)+turnsGone;
				for (int i=0; i<playersKilled; i++) {
					howFar += Random.Range (3,6);
				}
				toMove=howFar;
			}
		}
		foreach (PlayerScript i in playerScripts) {
			// Checked every frame during the bear's turn. A match ends the move at once and
			// removes the victim from the node's count.
			if (i.nodeScript.pathLabel == nodeScript.pathLabel && !i.isDead && isTurn) {
				i.isDead=true;
				toMove=0;
				hasGone=true;
				playersKilled++;
				nodeScript.playersOnNode--;
				turnsGone++;
			}
		}
	}
	void OnGUI() {
		GUI.Label(new Rect(Screen.width-100,10,100,50), "Turn: " + (turnsGone + 1), gStyle.label);
		if (isTurn) {
			GUI.Label (new Rect(Screen.width/2 - 25, 10,100,100), playerName, gStyle.label );
			GUI.Label (new Rect(10,10,100,100), "Moves left: " + toMove, gStyle.label);
		} 
	}
	
	
} //BearScript
