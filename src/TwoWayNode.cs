/*
 * Branch node with left and right successors. It shuts whenever it is empty or the bear has
 * flagged it, so an arriving mover must wait for a route. Players choose the route with buttons.
 * For the bear, the route is the side with the higher weighted player count, found through
 * howManyPlayers.
 */
using UnityEngine;

public class TwoWayNode : ANode {

	public Transform leftNode, rightNode;

	private ANode leftScript, rightScript;
	
	// Use this for initialization
	public override void Start () {
		
		leftScript = leftNode.GetComponent<ANode>();
		rightScript = rightNode.GetComponent<ANode>();
		currentPowerUp = (GameObject)Instantiate(emptyPowerUp, transform.position, transform.rotation);
		powerScript = currentPowerUp.GetComponent<APower>();
		currentPowerUp.transform.parent = transform;
	}
	
	// Update is called once per frame
	public override void Update () {
		if (letPass) {
			// Closes every frame the node is empty, so each arriving mover finds it shut. Any
			// isBear flag left from a pass-through is cleared.
			if (playersOnNode==0 || isBear) {
				letPass=false;
				isBear=false;
			}
		}
		// The bear sets isBear only while the node is shut, so this reopens it on the following
		// frame. Ties go right.
		if (!letPass && isBear) {
			if (leftScript.howManyPlayers(20)>rightScript.howManyPlayers(20)) {
				nextNode=leftNode;
			} else {
				nextNode=rightNode;
			}
			isBear=false;
			letPass=true;
		}
	}
	
	void OnGUI() {
		if (show) {
			if ( GUI.Button (new Rect (Screen.width/2 - 100,Screen.height/2,100,100), "Left", gStyle.button)) {
				nextNode = leftNode;
				show = false;
				letPass=true;
			}
			if (GUI.Button (new Rect (Screen.width/2,Screen.height/2,100,100), "Right", gStyle.button)) {
				nextNode = rightNode;
				show = false;
				letPass=true;
			}
		}
	}
	
	public override int howManyPlayers(int i) {
		if (i==0) {
			return playersOnNode;
		} else {
			// Sums both branches with weights falling by one per step. Twenty steps out, the far
			// nodes add 0 times their occupancy.
			return i*playersOnNode + leftScript.howManyPlayers(i-1) + rightScript.howManyPlayers(i-1);
		}
	}
	
	public override void makePowers(int i, int turnsGone) {
		if (i<=0) {
			return;
		}
		// Two 1..49 rolls must sum below 45-3*turnsGone, which is stricter than on one-way nodes.
		if (powerScript.isEmpty && ( Random.Range(1,50) + Random.Range (1,50) <(45-turnsGone*3) ) ) {
			Destroy (currentPowerUp);
			currentPowerUp = (GameObject) Instantiate(powerUp, transform.position, transform.rotation);
			powerScript = currentPowerUp.GetComponent<APower>();
			currentPowerUp.transform.parent = transform;
		}
		// Integer division shrinks the budget by turnsGone/2 per branch. For example, turnsGone 3
		// takes off 1 per step.
		leftScript.makePowers(i-turnsGone/2, turnsGone);
		rightScript.makePowers(i-turnsGone/2, turnsGone);
	}
} //TwoWayNode
