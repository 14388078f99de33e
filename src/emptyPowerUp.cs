using UnityEngine;

public class emptyPowerUp : APower {

	// Use this for initialization
	void Start () {
		// Marks this as the placeholder, so makePowers may spawn a real power here.
		isEmpty=true;
	}
		/// <summary>
		/// Placeholder has no effect on the player.
		/// </summary>
		public override void giveHimThePower(APlayer player) {
	}
}
