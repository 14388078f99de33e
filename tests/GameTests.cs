// Plays the example's own levels with the lines a user types, and reads the screen and the scripts.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// The logo is drawn as a label with its texture name in parentheses, and each button's text is
	/// drawn in square brackets.
	/// </summary>
	static readonly string[] mainMenu = { "(logo)", "[Start!]", "[End!]" };
	
	/// <summary>
	/// Program.Begin clears the scene and loads level 0, and then each line gets framesPerLine
	/// frames; only the last screen is returned, split into its lines.
	/// </summary>
	static string[] Begin(params string[] lines) {
		string screen = Program.Begin();
		foreach (string line in lines) {
			screen = Program.Play(line);
		}
		return screen.Split('\n');
	}
	
	static string[] Play(string line) {
		return Program.Play(line).Split('\n');
	}
	
	/// <summary>
	/// The results follow scene order, so nodes come first in label order: the orb prefabs are
	/// never in the scene, and orb copies are added after the nodes.
	/// </summary>
	static List<T> All<T>() {
		List<T> found = new List<T>();
		foreach (GameObject g in GameObject.scene) {
			T script = g.GetComponent<T>();
			if (script != null) {
				found.Add(script);
			}
		}
		return found;
	}
	
	static ANode Node(int label) {
		return All<ANode>()[label];
	}
	
	/// <summary>
	/// Board adds the bear first and then Players 1 to 4, so the player with a given number is at
	/// index number minus one.
	/// </summary>
	static PlayerScript Player(int number) {
		return All<PlayerScript>()[number - 1];
	}
	
	//the node's makePowers, as the bear calls it, until its odds come up
	static void Orb(ANode node) {
		// The cap of 100 tries keeps the loop finite if the odds never come up.
		for (int i = 0; i < 100 && !(node.powerScript is speedUpPower); i++) {
			node.makePowers(1, 1);
		}
	}
	
	[Fact]
	public void MainMenuStartsBacksAndEnds() {
		Assert.Equal(mainMenu, Begin());
		Assert.Equal(new[] { "(logo)", "[Basic!]", "[Advanced!]", "[Back]" }, Play("Start!"));
		Assert.Equal(mainMenu, Play("Back"));
		Assert.False(Application.quit);
		Play("End!");
		Assert.True(Application.quit);
	}
	
	[Fact]
	public void MapChoiceLoadsABoardAndKeepsTheMenu() {
		Begin("Start!");
		Menu menu = All<Menu>()[0];
		string[] screen = Play("Basic!");
		Assert.Same(menu, Assert.Single(All<Menu>()));
		Assert.Empty(All<TwoWayNode>());
		// GUI lines always come before the piece lines in Play's output, so the first five entries
		// are the player-count prompt.
		Assert.Equal(new[] { "How Many Players?", "[One]", "[Two]", "[Three]", "[Four]" }, screen[0..5]);
		Begin("Start!", "Advanced!");
		Assert.Single(All<TwoWayNode>());
	}
	
	[Theory]
	[InlineData("One", 1)]
	[InlineData("Two", 2)]
	[InlineData("Three", 3)]
	[InlineData("Four", 4)]
	public void PlayerCountKeepsThatManyPlayersInTheTurns(string button, int count) {
		// An exact "Player 1" entry is the turn label; piece entries carry a ": node" or ": out"
		// suffix.
		Assert.Contains("Player 1", Begin("Start!", "Basic!", button));
		for (int i = 1; i <= 4; i++) {
			// Player slots beyond the chosen count start out dead.
			Assert.Equal(i > count, Player(i).isDead);
		}
		string[] screen = null;
		for (int i = 1; i <= count; i++) {
			// One space per living player completes a round, which brings turn 2 back to Player 1.
			screen = Play("space");
		}
		Assert.Contains("Turn: 2", screen);
		Assert.Contains("Player 1", screen);
		for (int i = 1; i <= 4; i++) {
			Assert.DoesNotContain("Player " + i + ": node 0", screen);
		}
	}
	
	[Fact]
	public void SpaceRollsAndMovesThePieceNodeByNode() {
		Begin("Start!", "Basic!", "One");
		PlayerScript player = Player(1);
		BearScript bear = All<BearScript>()[0];
		// Typing and running a single frame shows toMove straight after the roll, before any step
		// is taken.
		Input.typed = "space";
		Application.Frame();
		int rolled = player.toMove, node = 0;
		Assert.InRange(rolled, 4, 10);
		// A second space during the move must not reroll, since the walked node count must equal
		// the first roll.
		Input.typed = "space"; //during the move
		for (int frame = 0; frame < Program.framesPerLine && !bear.isTurn; frame++) {
			Assert.Contains("Moves left: " + player.toMove, GUI.drawn);
			int before = player.toMove;
			Application.Frame();
			// Each change of node is exactly one step forward, and it costs one move.
			if (player.nodeScript.pathLabel != node) {
				Assert.Equal(++node, player.nodeScript.pathLabel);
				Assert.Equal(before - 1, player.toMove);
			}
		}
		Assert.Equal(rolled, node);
		Assert.True(bear.isTurn);
		// A space on the bear's turn gives the player no new roll, so toMove stays at zero.
		Input.typed = "space"; //on the bear's turn
		Application.Frame();
		Assert.Equal(0, player.toMove);
		Assert.Contains("Player 1", Play(null));
		Assert.Equal(rolled, player.nodeScript.pathLabel);
	}
	
	[Fact]
	public void ForkStopsThePlayerUntilABranchIsClicked() {
		// Any roll is at least 4, so from node 0 the player always reaches the fork at node 4.
		string[] screen = Begin("Start!", "Advanced!", "One", "space");
		PlayerScript player = Player(1);
		Assert.Equal(4, player.nodeScript.pathLabel);
		Assert.Contains("[Left]", screen);
		Assert.Contains("[Right]", screen);
		int toMove = player.toMove;
		// GUI.clicked is set directly because each frame clears it. It stays set until the first
		// frame runs, then the loop waits for the move off the fork.
		GUI.clicked = "Left";
		for (int frame = 0; frame < Program.framesPerLine && player.nodeScript is TwoWayNode; frame++) {
			Application.Frame();
		}
		// Board wires the left branch to node 16, and stepping onto it costs one move.
		Assert.Equal(16, player.nodeScript.pathLabel);
		Assert.Equal(toMove - 1, player.toMove);
	}
	
	[Fact]
	public void SpeedOrbsAreTakenAndAddToTheRollUpToFifty() {
		Begin("Start!", "Basic!", "Two");
		// Any roll is at least 4, so Player 1 is sure to pass orbs placed on nodes 1 to 3.
		for (int i = 1; i <= 3; i++) {
			Orb(Node(i));
		}
		Play("space");
		Assert.Equal(3, Player(1).constSpeed);
		for (int i = 1; i <= 3; i++) {
			Assert.IsType<emptyPowerUp>(Node(i).powerScript);
		}
		Orb(Node(1));
		Player(2).constSpeed = 50;
		Input.typed = "space";
		Application.Frame();
		Assert.InRange(Player(2).toMove, 4 + 5*3, 10 + 5*5);
		Play(null);
		// Player 2 passes the orb on node 1, yet constSpeed stays at 50.
		Assert.Equal(50, Player(2).constSpeed);
	}
	
	[Fact]
	public void ForkGetsASpeedOrb() {
		Begin("Start!", "Advanced!", "One");
		ANode fork = Node(4);
		Orb(fork);
		Assert.IsType<speedUpPower>(fork.powerScript);
		Play("space");
		Assert.Equal(1, Player(1).constSpeed);
		Assert.IsType<emptyPowerUp>(fork.powerScript);
	}
	
	[Fact]
	public void BearMovesByItselfAndLeavesSpeedOrbs() {
		Assert.Contains("Turn: 1", Begin("Start!", "Basic!", "One"));
		BearScript bear = All<BearScript>()[0];
		string[] screen = Play("space");
		Assert.Contains("Turn: 2", screen);
		Assert.Contains("Player 1", screen);
		// The bear starts at node 13, so this expression counts its steps around the ring; for
		// example, ending on node 1 gives (1+16-13)%16 = 4.
		Assert.InRange((bear.nodeScript.pathLabel + 16 - 13) % 16, 2, 6);
		Assert.Contains(All<ANode>(), node => node.powerScript is speedUpPower);
	}
	
	[Fact]
	public void BearTakesTheForkBranchWithMorePlayers() {
		Begin("Start!", "Advanced!", "One");
		TwoWayNode fork = All<TwoWayNode>()[0];
		// One player on the left branch, node 16, gives that branch more players than the right.
		Node(16).playersOnNode = 1;
		fork.isBear = true;
		Application.Frame();
		Assert.Same(fork.leftNode, fork.nextNode);
		Assert.True(fork.letPass);
	}
	
	[Fact]
	public void BearCatchesAPlayerOnItsNodeAndEndsItsTurn() {
		Begin("Start!", "Basic!", "Two");
		BearScript bear = All<BearScript>()[0];
		// A space is typed at the start of each line's share of frames, for up to 40 lines, until
		// either player is caught.
		for (int frame = 0; frame < 40 * Program.framesPerLine && !Player(1).isDead && !Player(2).isDead; frame++) {
			if (frame % Program.framesPerLine == 0) {
				Input.typed = "space";
			}
			Application.Frame();
		}
		PlayerScript caught = Player(1).isDead ? Player(1) : Player(2);
		Assert.True(caught.isDead);
		Assert.Equal(bear.nodeScript.pathLabel, caught.nodeScript.pathLabel);
		Assert.Equal(0, bear.toMove);
		Assert.True(bear.hasGone);
	}
	
	[Fact]
	public void GameOverOffersMainMenuAndQuit() {
		string[] screen = Begin("Start!", "Basic!", "One");
		for (int i = 0; i < 40 && !Player(1).isDead; i++) {
			screen = Play("space");
		}
		Assert.Equal(new[] { "(Game Over)", "[Main Menu]", "[Quit]" }, screen[0..3]);
		// Quit only sets the flag, and Program.Play does not check it, so the Main Menu click
		// below still runs.
		Play("Quit");
		Assert.True(Application.quit);
		Assert.Equal(mainMenu, Play("Main Menu"));
	}
	
	[Fact]
	public void EscapeTogglesTheInGameMenu() {
		// Escape on the main menu changes nothing.
		Assert.Equal(mainMenu, Begin("escape"));
		Begin("Start!", "Basic!");
		Assert.Contains("[Main Menu]", Play("escape"));
		Assert.DoesNotContain("[Main Menu]", Play("escape"));
		Assert.Contains("[Quit]", Play("escape"));
		Play("Quit");
		Assert.True(Application.quit);
		Assert.Equal(mainMenu, Play("Main Menu"));
	}
} //GameTests
