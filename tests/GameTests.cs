// Plays the example's own levels with the lines a user types, and reads the screen and the scripts.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameTests {
	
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
	
	[Fact]
	public void MainMenuStartsBacksAndEnds() {
		Assert.Equal(new[] { "(logo)", "[Start!]", "[End!]" }, Begin());
		Assert.Equal(new[] { "(logo)", "[Basic!]", "[Advanced!]", "[Back]" }, Play("Start!"));
		Assert.Equal(new[] { "(logo)", "[Start!]", "[End!]" }, Play("Back"));
		Assert.False(Application.quit);
		Play("End!");
		Assert.True(Application.quit);
	}
} //GameTests
