/*
 * Base for pickups on nodes; isEmpty marks placeholder pickups.
 */
using UnityEngine;

public abstract class APower : MonoBehaviour {
	
	public bool isEmpty;
	
	public abstract void giveHimThePower(APlayer player);

} //APower
