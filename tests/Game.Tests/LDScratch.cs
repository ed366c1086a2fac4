using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class LDScratch
{
	readonly ITestOutputHelper o; public LDScratch(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Scratch()
	{
		Harness.StartGame();
		GlobalData.NextLoadedLevel = 3;
		GlobalData.LastPlayedGameType = GameType.Mission;
		Engine.LoadScene("loading");
		for (int i = 0; i < 500 && !(Application.loadedLevelName == "Level" && !Harness.Active("UIRoot/FakeLoading")); i++) Engine.Frame();
		o.WriteLine("state " + LevelGameManager.instance.GameState + " g " + Physics.gravity);
		Transform ball = GameObject.FindGameObjectWithTag("Player").transform;
		ball.GetComponent<BallMove>().Teleport(Harness.Find("GameScenes/Level3/LaneA/Start").transform);
		Engine.Frame();
		o.WriteLine("cons " + ball.rigidbody.constraints + " pos " + ball.position);
		Input.SetKey(KeyCode.W, true);
		for (int i = 0; i < 150; i++) { if (i == 50) Input.SetKey(KeyCode.W, false); Engine.Frame(); if (i % 5 == 0) o.WriteLine(i + " " + ball.position + " v " + ball.rigidbody.velocity + " " + ball.rigidbody.constraints); }
		foreach (string e in Harness.Errors()) o.WriteLine(e);
	}
}
