using UnityEngine;

public abstract class APlayer : MonoBehaviour {
	public GUISkin gStyle;
	
	/// <summary>
	/// Lerp progress between nodes. It grows by deltaTime each frame and is divided by
	/// distBetweenPoints, so speed is deltaTime world units per frame.
	/// </summary>
	public double time;
	public double deltaTime = 0.25; //this is the thing to change to make people move faster/slower
	public int constSpeed;
	public bool isTurn;
	public bool hasGone;
	/// <summary>
	/// Steps left this turn. Only nodes with costMove lower it.
	/// </summary>
	public int toMove;
	public bool isDead;
	
	public string playerName;
	public Transform currentNode, nextNode;
	public ANode nodeScript;
	public float distBetweenPoints;
	public Camera pCamera;
	
	// Use this for initialization
	public abstract void Start ();
	
	// Update is called once per frame
	public abstract void Update ();
} //APlayer
