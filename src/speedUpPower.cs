/*
 * Raises the player's speed-orb count by one, up to 50.
 */
using UnityEngine;

public class speedUpPower : APower {
	
	public override void giveHimThePower(APlayer player) {
		if (player.constSpeed<50) {
			player.constSpeed++;
		}
	}
}
