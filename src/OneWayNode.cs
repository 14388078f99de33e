/*
 * Node with a single successor that lets movers through and costs one move to enter. It passes
 * power spawning and weighted player counts straight down the chain.
 */
using UnityEngine;


public class OneWayNode : ANode {
	
	private ANode nextScript;
	
	// Use this for initialization
	public override void Start () {
		letPass=true;
		costMove=true;
		nextScript = nextNode.GetComponent<ANode>();
		currentPowerUp = (GameObject)Instantiate(emptyPowerUp, transform.position, transform.rotation);
		powerScript = currentPowerUp.GetComponent<APower>();
		currentPowerUp.transform.parent = transform;
	}
	
	// Update is called once per frame
	public override void Update () {

	}
	
	public override int howManyPlayers(int i) {
		 if (i==0) {
			return playersOnNode;
		} else {
			// Weights nearer nodes more heavily. For i=2 this gives 2*own + 1*next + next-of-next.
			return i*playersOnNode+nextScript.howManyPlayers(i-1);
		}
	}
	
	public override void makePowers(int i, int turnsGone) {
		if (i<=0) {
			return;
		}
		// Two 1..49 rolls must sum below 60-5*turnsGone. For turnsGone 2 that is below 50, so
		// later turns spawn fewer pickups.
		if (powerScript.isEmpty && ( Random.Range(1,50) + Random.Range (1,50) <(60-turnsGone*5) ) ) {
			Destroy (currentPowerUp);
			currentPowerUp = (GameObject) Instantiate(powerUp, transform.position, transform.rotation);
			powerScript = currentPowerUp.GetComponent<APower>();
			currentPowerUp.transform.parent = transform;
		}
		// The budget shrinks by turnsGone per node, so the walk stops once it reaches zero or
		// below.
		nextScript.makePowers(i-turnsGone, turnsGone);
	}
}//OneWayNode
