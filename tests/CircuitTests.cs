/*
 * Drives circuit parts through the test host, clicking objects and stepping frames, then checks
 * each part's powered state, the move counter and the score counters. Each test builds its own
 * parts with the GameTest helpers. The counts asserted here assume that moves and pushes start
 * from zero in each test.
 */
using UnityEngine;
using Xunit;

public class CircuitTests : GameTest {

	[Fact]
	public void PowerButtonClickPowersItsCircuitAndCountsAMove () {
		Level level = new Level();
		Host.Frame();
		Host.Click(level.powerButtons[1]);
		// A frame runs after the click so the circuit can update before the checks.
		Host.Frame();
		Assert.True(On(level.powerButtons[1]) && On(level.gateWire));
		Assert.Equal(1, MoveCounter.numMoves);
		Assert.Equal("Moves: 1", GameObject.Find("Label").GetComponent<TextMesh>().text);
		Assert.Equal(1, GameScores.currentButtons);

		// Once inputs are locked, a second click must change nothing: the button stays on, and
		// neither the move count nor the push count goes past 1.
		LevelManager.lockInputs();
		Host.Click(level.powerButtons[1]);
		Assert.True(On(level.powerButtons[1]));
		Assert.Equal(1, MoveCounter.numMoves);
		Assert.Equal(1, GameScores.currentButtons);
	}

	[Fact]
	public void WireRunsCurrentIconsWhileOnAndPoolsThemWhenOff () {
		Sprite onSprite = new Sprite();
		// The icon is registered as an asset and given to the pool as its only prefab, so the wire
		// can take CurrentIcon objects from the pool by that name.
		GameObject icon = Host.AddAsset(Make("CurrentIcon"));
		icon.AddComponent<CurrentIcon>();
		Make("ObjectPool").AddComponent<ObjectPool>().objectPrefabs = new GameObject[] { icon };
		GameObject wire = Level.MakeWire("Wire", 0, 0, 1.5f, 0);
		wire.GetComponent<Wire>().onSprite = onSprite;
		Host.Frame();

		// setOn is sent twice, and the count of 5 asserted next shows that the second call adds no
		// icons.
		wire.SendMessage("setOn");
		wire.SendMessage("setOn");
		Object[] icons = Object.FindObjectsOfType(typeof(CurrentIcon));
		Assert.Equal(5, icons.Length);
		Assert.Same(onSprite, wire.GetComponent<SpriteRenderer>().sprite);
		// The second icon starts at x = 0.3, one step along the wire from the first.
		Assert.Equal(0.3f, ((Component)icons[1]).transform.position.x, 3);
		Host.Frames(7);
		// After seven frames the first icon has moved 7 × frameTime, one unit per second of game
		// time; ten frames later it must lie near the start again, within 0 to 0.05.
		Assert.Equal(7 * Host.frameTime, ((Component)icons[0]).transform.position.x, 3);
		Host.Frames(10);
		Assert.InRange(((Component)icons[0]).transform.position.x, 0, 0.05f);

		// Turning the wire off clears its sprite and returns every icon to the pool. Turning it on
		// again takes back the same five objects in the same order, after which the pool, asked
		// with true, gives null.
		wire.SendMessage("setOff");
		Assert.Null(wire.GetComponent<SpriteRenderer>().sprite);
		Assert.Empty(Object.FindObjectsOfType(typeof(CurrentIcon)));
		wire.SendMessage("setOn");
		Assert.Equal(icons, Object.FindObjectsOfType(typeof(CurrentIcon)));
		Assert.Null(ObjectPool.instance.GetObjectForType("CurrentIcon", true));
	}

	[Fact]
	public void GatesDriveTheirOutputsEveryFrame () {
		Gate one = Make<Gate>("One");
		Gate two = Make<Gate>("Two");
		ORGate or = Make<ORGate>("OR");
		XORGate xor = Make<XORGate>("XOR");
		Inverter inverter = Make<Inverter>("Inverter");
		or.inputOne = xor.inputOne = one.gameObject;
		or.inputTwo = xor.inputTwo = inverter.input = two.gameObject;
		or.output = Make<Gate>("OROut").gameObject;
		xor.output = Make<Gate>("XOROut").gameObject;
		inverter.output = Make<Gate>("InverterOut").gameObject;
		// Each row holds input one, input two, then the OR, XOR and inverter outputs; the inverter
		// reads only input two, so its column is the negation of the second.
		bool[,] cases = { { false, false, false, false, true }, { true, false, true, true, true }, { false, true, true, true, false }, { true, true, true, false, false } };
		for (int i = 0; i < 4; i++) {
			one.isOn = cases[i, 0];
			two.isOn = cases[i, 1];
			// One frame is enough for all three gates to follow the inputs set just before it.
			Host.Frame();
			Assert.Equal(cases[i, 2], On(or.output));
			Assert.Equal(cases[i, 3], On(xor.output));
			Assert.Equal(cases[i, 4], On(inverter.output));
		}
	}

	[Fact]
	public void TwoWaySwitchClickRoutesItsInputToTheOtherOutput () {
		new Level();
		TwoWaySwitch twoWay = Make<TwoWaySwitch>("Switch", 0, -4);
		twoWay.gameObject.AddComponent<Animator>();
		twoWay.gameObject.AddComponent<AudioSource>();
		Gate input = Make<Gate>("Input", 0, -6);
		input.isOn = true;
		twoWay.input = input.gameObject;
		twoWay.outputOne = Make<Gate>("First").gameObject;
		twoWay.outputTwo = Make<Gate>("Second").gameObject;
		Host.Frame();
		// With its input on, the switch at first powers outputOne only.
		Assert.True(On(twoWay.outputOne) && !On(twoWay.outputTwo));

		// A click moves the power to outputTwo and counts one move and one switch.
		Host.Click(twoWay.gameObject);
		Assert.True(!On(twoWay.outputOne) && On(twoWay.outputTwo));
		Assert.Equal(1, MoveCounter.numMoves);
		Assert.Equal(1, GameScores.scores.currentSwitches);
		// A second click leaves the power on outputTwo and the move count at 1.
		Host.Click(twoWay.gameObject);
		Assert.True(On(twoWay.outputTwo));
		Assert.Equal(1, MoveCounter.numMoves);

		// With the input off, neither output is powered after the next frame.
		input.isOn = false;
		Host.Frame();
		Assert.True(!On(twoWay.outputOne) && !On(twoWay.outputTwo));
	}
}
