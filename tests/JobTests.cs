/*
 * Drives each scene through Play's helpers: Load switches scene and runs one frame, and Do feeds
 * typed lines such as button names, waits, key presses, axis values and trigger entries. The
 * asserts then read active flags, PlayerPrefs, the loaded level name, transforms and the lines
 * printed to the console. The engine's state is static and carries over between tests, so each
 * test first writes the PlayerPrefs keys it reads. Most timed steps are split into a wait just
 * short of a deadline and a small further wait, so one check shows nothing happens early and the
 * next shows it happens on time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, played from its scene.</summary>
public class JobTests : Play
{
	[Fact]
	public void PrivacyConsent()
	{
		// With accept at 0 the screen is expected to stay, so the buttons below decide where it
		// goes.
		PlayerPrefs.SetInt("accept", 0);
		Load("PrivacyPolicy");
		// Decline must keep declinePanel up through 3.9 seconds and take it down by 4.0.
		Do("PrivacyPolicy.Decline", "wait 3.9");
		Assert.True(On("declinePanel"));
		Do("wait 0.1");
		Assert.False(On("declinePanel"));
		Do("PrivacyPolicy.PrivacyPolicyLink", "PrivacyPolicy.Accept");
		Assert.Contains("open https://studio.example/p/privacy-policy.html", Printed);
		Assert.Equal(1, PlayerPrefs.GetInt("accept"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenu()
	{
		// Reward starts at 0, so the rewarded video's payout reads as exactly 100 below.
		PlayerPrefs.SetInt("Reward", 0);
		Load("MainMenu");
		// After Load's one frame the loading cover is still up; the next frame is expected to
		// replace it with mainPanel, print an interstitial and move the camera.
		Assert.True(On("Loading"));
		Assert.False(On("mainPanel"));
		var cam = Find("Cam").transform;
		var start = cam.position;
		Host.Frame();
		Assert.Contains("admob interstitial shown", Printed);
		Assert.True(On("mainPanel"));
		Assert.False(On("Loading"));
		Assert.NotEqual(start, cam.position);
		// The divisor is the camera's distance from the origin, so the ratio is the cosine of the
		// angle to Base only if Base is that far from the camera, as at the origin; 1 within three
		// decimals means the camera looks straight at it.
		Assert.Equal(1, Vector3.Dot(cam.forward, Find("Base").transform.position - cam.position) / cam.position.magnitude, 3);

		Do("MainMenu.RewardedVideo");
		Assert.Equal(100, PlayerPrefs.GetInt("Reward"));
		Do("MainMenu.Store");
		Assert.True(On("storePanel"));
		// Escape on the main menu is expected to open quitPanel and turn the main2 banner off; No
		// then shows the banner again.
		Do("MainMenu.Back", "press Escape");
		Assert.False(On("storePanel"));
		Assert.True(On("quitPanel"));
		Assert.Contains("admob banner main2 off", Printed);
		Do("MainMenu.No");
		Assert.False(On("quitPanel"));
		Assert.Contains("admob banner main2 on, 450x250 BOTTOM_RIGHT", Printed);
		// Yes should print quit, and the rate button and the seven game buttons should each print
		// an open line for a store page; Distinct merges repeated lines, so all eight addresses
		// must differ.
		Do("MainMenu.Yes", "MainMenu.RateUs", "MainMenu.ArmyMissile", "MainMenu.HillBus", "MainMenu.OffroadJeep",
			"MainMenu.CityDrive", "MainMenu.SchoolBus", "MainMenu.Mermaid", "MainMenu.AirPlane");
		Assert.Contains("quit", Printed);
		Assert.Equal(8, Printed.Split('\n').Distinct().Count(l => l.StartsWith("open https://play.google.com/store/apps/details?id=")));
		Do("MainMenu.Play");
		Assert.Equal("ModeSelection", Application.loadedLevelName);
		// Play has already left MainMenu, so the menu is reloaded before Next is tried.
		Load("MainMenu");
		Do("MainMenu.Next");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ModeSelection()
	{
		// lTen at 0 locks tank mode on the first frame; setting it to 1 before Store shows the
		// lock is read again by the time the store opens, not only at start.
		PlayerPrefs.SetInt("lTen", 0);
		Load("ModeSelection");
		Host.Frame();
		Assert.True(On("locktanks"));
		PlayerPrefs.SetInt("lTen", 1);
		Do("ModeSelection.Store");
		Assert.False(On("locktanks"));
		Assert.True(On("storepanel"));
		Do("ModeSelection.Back");
		Assert.False(On("storepanel"));
		Do("ModeSelection.TankMode");
		Assert.Equal("TankLevelSelection", Application.loadedLevelName);
		Load("ModeSelection");
		Do("ModeSelection.SimpleMode");
		Assert.Equal("CarSelection", Application.loadedLevelName);
	}

	[Fact]
	public void CarShopAndChoice()
	{
		// Next shows car 1, priced 500, so Buy should leave 650 - 500 = 150 coins and set
		// Purchase1.
		PlayerPrefs.SetInt("Reward", 650);
		PlayerPrefs.SetInt("Purchase1", 0);
		Load("CarSelection");
		Do("CarSelection.Next");
		Assert.Equal("650", Find("Coins").GetComponent<Text>().text);
		Assert.True(On("BuyButton"));
		Assert.False(On("selectButton"));
		Assert.Equal("Need 500 Coins to Unlock", Find("BuyText").GetComponent<Text>().text);
		// The checks follow a 2-second wait, so the purchase and the camera reaching (10, 0, 0)
		// may complete during it rather than on the click.
		Do("CarSelection.Buy", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("Purchase1"));
		Assert.Equal(150, PlayerPrefs.GetInt("Reward"));
		Assert.True(On("selectButton"));
		Assert.Equal(new Vector3(10, 0, 0), Find("cam").transform.position);
		Do("CarSelection.Store");
		Assert.True(On("storePanel"));
		Do("CarSelection.Back");
		Assert.False(On("storePanel"));
		// After one Next the shown car is 1, and Select is expected to store that index as CarNo.
		Do("CarSelection.Select");
		Assert.Equal(1, PlayerPrefs.GetInt("CarNo"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelChoice()
	{
		// Each flag is expected to drive the lock with its own number: lOne set clears lock1,
		// while lTwo unset leaves lock2 shown.
		PlayerPrefs.SetInt("lOne", 1);
		PlayerPrefs.SetInt("lTwo", 0);
		Load("LevelSelection");
		Host.Frame();
		Assert.False(On("lock1"));
		Assert.True(On("lock2"));
		Do("LevelSelection.LoadLevel Level3");
		Assert.Contains("admob banner levels2 off", Printed);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void TankLevelChoice()
	{
		// Same pattern for tanks: tank1 set clears lock1, tank2 unset leaves lock2 shown.
		PlayerPrefs.SetInt("tank1", 1);
		PlayerPrefs.SetInt("tank2", 0);
		Load("TankLevelSelection");
		Host.Frame();
		Assert.False(On("lock1"));
		Assert.True(On("lock2"));
		Do("LevelSelectionTank.LoadTankLevels Tank2");
		Assert.Equal("Tank2", Application.loadedLevelName);
	}

	[Fact]
	public void PlayHud()
	{
		// CarNo 2 selects Cars2, which must be spawned as a clone at the point object's position.
		PlayerPrefs.SetInt("CarNo", 2);
		PlayerPrefs.SetInt("Reward", 5);
		Load("Level2");
		Assert.Equal("Cars2(Clone)", Player().name);
		Assert.Equal(Find("point").transform.position, Player().transform.position);
		Host.Frame();
		// Count matches whole lines, so exactly one interstitial line must be printed by the first
		// frame after load.
		Assert.Equal(1, Count("admob interstitial shown"));
		Assert.False(On("loading"));
		Assert.Equal("5", Find("Coins").GetComponent<Text>().text);
		Do("GuiManager.Pause");
		Assert.True(On("pausePanel"));
		// Pause freezes time with timeScale 0 and shows a banner and a Unity Ads interstitial;
		// Resume sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("admob banner pause2 on, 400x280 TOP_RIGHT", Printed);
		Assert.Contains("unity ads shown", Printed);
		Do("GuiManager.Resume");
		Assert.False(On("pausePanel"));
		Assert.Equal(1, Time.timeScale);
		// After Restart the loading cover must still be up at 5.9 seconds and gone by 6.1, and the
		// count staying at 1 means the reload shows no second interstitial.
		Do("GuiManager.Restart", "wait 5.9");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(1, Count("admob interstitial shown"));
		Assert.True(On("loading"));
		Do("wait 0.2");
		Assert.False(On("loading"));
		Do("GuiManager.Next");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Load("Level2");
		Do("GuiManager.MainMenu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelComplete()
	{
		// 120 + 50 = 170: completing level 3 pays 50 coins and sets lThree.
		PlayerPrefs.SetInt("Reward", 120);
		PlayerPrefs.SetInt("lThree", 0);
		Load("Level3");
		Do("enter LevelComplete");
		Assert.True(On("levelCompletePanel"));
		Assert.Equal(170, PlayerPrefs.GetInt("Reward"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("lThree"));
		Assert.Contains("admob banner com1 on, 550x80 BOTTOM_CENTER", Printed);
	}

	[Fact]
	public void LevelFail()
	{
		Load("Level4");
		// Level4 sets no PlayerPrefs, and here Heyzap rather than Unity Ads supplies the
		// interstitial.
		Do("enter LevelFail");
		Assert.True(On("levelFailPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("admob banner fail2 on, 400x280 TOP_RIGHT", Printed);
		Assert.Contains("heyzap interstitial shown", Printed);
	}

	[Fact]
	public void Trap()
	{
		Load("Level5");
		var light = Find("Bom").GetComponent<Renderer>();
		// Sixty frames are sampled; the red channel of the emission must dip near 0 and peak near
		// 1 within them.
		var pulse = Enumerable.Range(0, 60).Select(_ => { Host.Frame(); return light.material.GetColor("_EmissionColor").r; }).ToList();
		Assert.InRange(pulse.Min(), 0, 0.05f);
		Assert.InRange(pulse.Max(), 0.95f, 1);
		// Reading material again after a frame must give the same object, so the pulse does not
		// swap in a new material each frame.
		var copy = light.material;
		Host.Frame();
		Assert.Same(copy, light.material);
		var player = Player();
		// The trap pushes the player up with a force of 1000000 and tips it to -90 degrees about
		// x, reported as 270 because eulerAngles wraps into [0, 360).
		Do("enter CarLights");
		Assert.Contains("CarLights sound clip", Printed);
		Assert.Equal(1000000, player.GetComponent<Rigidbody>().force.y);
		Assert.Equal(270, player.transform.eulerAngles.x, 1);
		Assert.True(player.transform.FindChild("Particle System").gameObject.activeSelf);
		Assert.True(player.transform.FindChild("Fire").gameObject.activeSelf);
		// The fail panel must appear between 2.9 and 3.0 seconds after the trap, with time frozen.
		Do("wait 2.9");
		Assert.False(On("levelFailPanel"));
		Do("wait 0.1");
		Assert.True(On("levelFailPanel"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TankTarget()
	{
		// tank3 starts at 0, so the flag checked last must come from this hit.
		PlayerPrefs.SetInt("tank3", 0);
		Load("Tank3");
		// Boms hitting FireEffect lights Fire at once; the complete panel follows between 1.9 and
		// 2.0 seconds later.
		Do("hit FireEffect Boms");
		Assert.True(On("Fire"));
		Do("wait 1.9");
		Assert.False(On("completePanel"));
		Do("wait 0.1");
		Assert.True(On("completePanel"));
		Assert.Contains("admob banner com2 on, 400x280 TOP_RIGHT", Printed);
		Assert.Contains("unity ads shown", Printed);
		Assert.Equal(1, PlayerPrefs.GetInt("tank3"));
	}

	[Fact]
	public void DriveControls()
	{
		Load("Level6");
		// Forwarding is expected to set Reverse and show the reverse image and pedal, and
		// Reversing to undo both.
		Do("ControlesScript.Forwarding");
		Assert.True(ControlesScript.Reverse);
		Assert.True(On("reverseImg") && On("reversepadal"));
		Assert.False(On("forwardImg") || On("accelator"));
		Do("ControlesScript.Reversing", "ControlesScript.Horn", "ControlesScript.startkr");
		Assert.False(ControlesScript.Reverse);
		Assert.True(On("forwardImg") && On("accelator"));
		Assert.False(On("reverseImg") || On("reversepadal"));
		Assert.Contains("ControlesScript sound shootSound", Printed);
		var body = Player().GetComponent<Rigidbody>();
		// The car starts fully frozen with the hand brake shown on; BreakMar must free the body.
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		Assert.True(On("handBreakOn"));
		Do("ControlesScript.BreakMar");
		Assert.Equal(RigidbodyConstraints.None, body.constraints);
		Assert.True(On("HandBreakOff"));
	}

	[Fact]
	public void CameraSwitch()
	{
		Load("Level7");
		var cameras = Player().GetComponent<CameraController>().cameras;
		// cameras must hold exactly three entries, only the current one enabled; the sequence 0,
		// 1, 2, 0 checks that Change steps forward and wraps from the last back to the first.
		foreach (var on in new[] { 0, 1, 2, 0 })
		{
			Assert.Equal(Enumerable.Range(0, 3).Select(i => i == on), cameras.Select(c => c.enabled));
			Do("CameraController.Change");
		}
	}

	[Fact]
	public void FollowCamera()
	{
		Load("Level8");
		var car = Player().transform;
		// At 90 degrees about y the car faces +x, so a camera 10 behind and 3 above sits at offset
		// (-10, 3, 0); after 4 seconds it must be there within 0.01 and looking at the car.
		car.rotation = Quaternion.Euler(0, 90, 0);
		Do("wait 4");
		var cam = Find("cameras0").transform;
		Assert.True(Vector3.Distance(car.position + new Vector3(-10, 3, 0), cam.position) < 0.01f);
		Assert.Equal(1, Vector3.Dot(cam.forward, car.position - cam.position) / Vector3.Distance(car.position, cam.position), 3);
		// With target cleared, the camera must hold its position.
		cam.GetComponent<CameraScript>().target = null;
		var stays = cam.position;
		Do("wait 0.1");
		Assert.Equal(stays, cam.position);
	}

	[Fact]
	public void CheckpointArrow()
	{
		Load("Level9");
		// After 0.1 seconds the arrow's forward must point at the checkpoint, 1 within three
		// decimals as a cosine.
		Do("wait 0.1");
		var arrow = Find("CheckPoints").transform;
		var toCheckpoint = Find("checkPoint").transform.position - arrow.position;
		Assert.Equal(1, Vector3.Dot(arrow.forward, toCheckpoint) / toCheckpoint.magnitude, 3);
	}

	[Fact]
	public void Gate()
	{
		Load("Level1");
		// At z = -5 the gate must not open; at the origin it must open exactly once, not once per
		// frame of the wait.
		Player().transform.position = new Vector3(0, 0, -5);
		Do("wait 0.1");
		Assert.Equal(0, Count("gate plays Open"));
		Player().transform.position = new Vector3(0, 0, 0);
		Do("wait 0.1");
		Assert.Equal(1, Count("gate plays Open"));
	}

	[Fact]
	public void MarinePickUp()
	{
		// count is static and set before Load; after the Marine entry and a plain one, Marine must
		// be gone, the player still present and count at 1.
		Destroyer.count = 5;
		Load("Level1");
		Do("enter Destroyer Marine", "enter Destroyer");
		Assert.DoesNotContain(Host.objects, o => o.name == "Marine");
		Assert.True(Player());
		Assert.Equal(1, Destroyer.count);
	}

	[Fact]
	public void FiringPosition()
	{
		Load("Tank1");
		Do("enter HandleTank");
		Assert.Equal(RigidbodyConstraints.FreezeAll, Player().GetComponent<Rigidbody>().constraints);
		Assert.False(Find("FollowCam").GetComponent<Camera>().enabled);
		Assert.True(Find("firCam").GetComponent<Camera>().enabled);
	}

	[Fact]
	public void TurretGun()
	{
		Load("Tank1");
		// The first shot draws the line from gunEnd to (0, 10, 19.5); a shot 0.02 seconds later is
		// refused and hides the line, while one 0.27 seconds after the first plays the second
		// sound.
		var line = Find("Shooter").GetComponent<LineRenderer>();
		Do("press Fire1");
		Assert.True(line.enabled);
		Assert.Equal(new[] { Find("gunEnd").transform.position, new Vector3(0, 10, 19.5f) }, line.positions);
		Do("wait 0.02", "press Fire1");
		Assert.False(line.enabled);
		Assert.Equal(1, Count("Shooter sound"));
		// With Target moved aside, the line ends at (0, 10, 50): the ray's start plus its printed
		// direction.
		Find("Target").transform.position = new Vector3(5, 10, 20);
		Do("wait 0.25", "press Fire1");
		Assert.Equal(2, Count("Shooter sound"));
		Assert.Equal(new Vector3(0, 10, 50), line.positions[1]);
		Assert.Contains("ray (0, 10, 0) along (0, 0, 50)", Printed);
	}

	[Fact]
	public void TankDrive()
	{
		Load("Tank2");
		var controller = Player().GetComponent<TankController>();
		var left = Find("LeftWheel").GetComponent<WheelJoint>();
		var right = Find("RightWheel").GetComponent<WheelJoint>();
		Assert.Equal(new[] { left.WheelRigidbody.GetComponent<Collider>(), right.WheelRigidbody.GetComponent<Collider>() }, controller.WheelsCollider);
		var wheel = left.Wheel.localRotation;
		// Full forward and full right for a second drive only the left wheel, to between 99 and
		// 100, and its hinge motor targets that speed divided by the radius, with MotorForce as
		// force.
		Do("axis Vertical 1", "axis Horizontal 1", "wait 1");
		Assert.Equal(1, controller.Vertical);
		Assert.Equal(1, controller.Horizontal);
		var motor = left.WheelRigidbody.GetComponent<HingeJoint>().motor;
		Assert.InRange(left.WheelParameters.Velocity, 99, 100);
		Assert.Equal(left.WheelParameters.Velocity / left.Radius, motor.targetVelocity, 3);
		Assert.Equal(controller.MotorForce, motor.force);
		Assert.Equal(0, right.WheelParameters.Velocity);
		Assert.Equal(110, right.SpringRigidbody.GetComponent<HingeJoint>().spring.spring);
		Assert.Equal(10, left.SpringRigidbody.GetComponent<HingeJoint>().spring.spring);
		Assert.NotEqual(wheel, left.Wheel.localRotation);
		// B sets WheelBreak and must stop the left wheel at once, with no wait.
		Do("press B");
		Assert.Equal(1, controller.WheelBreak);
		Assert.Equal(0, left.WheelParameters.Velocity);
	}
}
