/*
 * Host.Load calls Build with the scene name while Host.building is set, so SetActive and Text
 * print nothing during construction. Each case makes script objects with Script or Trigger and
 * first sets what Wire cannot fill: arrays, shared objects and positions. Wire then fills the
 * remaining engine-object fields with fresh objects, and Off switches panels off by name, which
 * works only once Wire has made them. Car and tank prefabs leave the scene so Instantiate can copy
 * them later.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code, as the scene files would hold them: an object named after
/// each script field that holds one, and named after its script where no field holds it.
/// </summary>
public static class Scenes
{
	/// <summary>Fields the scripts fill themselves from the Player tag.</summary>
	static readonly string[] FoundByTag = { "vehicel", "Car", "car", "jeep", "Jeep" };

	public static void Build(string scene)
	{
		switch (scene)
		{
			case "PrivacyPolicy": Wire(Script<PrivacyPolicy>()); Off("black", "declinePanel"); break;
			case "MainMenu":
				Wire(Script<MainMenu>()).Cam.transform.position = new Vector3(0, 2, -10);
				Off("storePanel", "quitPanel");
				break;
			case "ModeSelection": Wire(Script<ModeSelection>()); Off("storepanel"); break;
			case "CarSelection":
				var cars = Script<CarSelection>();
				// Arrays are not engine objects, so Wire skips them; the points sit at x = 0, 10
				// and 20.
				cars.pos = Enumerable.Range(0, 3).Select(i => new GameObject("pos" + i)).ToArray();
				for (int i = 0; i < 3; i++) cars.pos[i].transform.position = new Vector3(10 * i, 0, 0);
				Wire(cars);
				Off("storePanel");
				break;
			case "LevelSelection": Wire(Script<LevelSelection>()); break;
			case "TankLevelSelection": Wire(Script<LevelSelectionTank>()); break;
			default:
				// Level1 to Level10 share one layout and Tank1 to Tank5 another; Level11 or Tank0
				// print "no scene".
				if (Numbered(scene, "Level", 10)) Level();
				else if (Numbered(scene, "Tank", 5)) Tank();
				else Console.WriteLine("no scene " + scene);
				break;
		}
	}

	static bool Numbered(string scene, string prefix, int last)
	{
		return scene.StartsWith(prefix) && int.TryParse(scene.Substring(prefix.Length), out var n) && n >= 1 && n <= last;
	}

	static void Level()
	{
		var gui = Script<GuiManager>();
		// Three distinct car prefabs, Cars0 to Cars2, set by hand because Wire skips arrays.
		gui.Cars = new[] { Car("Cars0"), Car("Cars1"), Car("Cars2") };
		Wire(gui).point.transform.position = new Vector3(0, 0, 2);
		Wire(Trigger<LevelComplete>());
		// The fail script is kept so CarLights gets the same panel, and Wire, seeing LevelFail
		// filled, makes no second one.
		var fail = Wire(Trigger<LevelFail>());
		var lights = Trigger<CarLights>();
		lights.gameObject.AddComponent<AudioSource>();
		lights.LevelFail = fail.levelFailPanel;
		Wire(lights);
		Wire(Script<GateOpen>()).gate.AddComponent<Animation>().transform.position = new Vector3(0, 0, 10);
		Wire(Script<CheckPoints>()).checkPoint.position = new Vector3(30, 0, 30);
		var controls = Script<ControlesScript>();
		controls.gameObject.AddComponent<AudioSource>();
		Wire(controls);
		Trigger<Destroyer>();
		new GameObject("Marine") { tag = "Marine" }.AddComponent<Collider>();
		Off("pausePanel", "levelCompletePanel", "levelFailPanel");
	}

	/// <summary>A car prefab: Rigidbody, collider, hidden smoke and fire, and three cameras, the first
	/// following the car.</summary>
	static GameObject Car(string name)
	{
		var car = Player(name);
		Child(car, "Particle System").SetActive(false);
		Child(car, "Fire").SetActive(false);
		var cameras = car.AddComponent<CameraController>();
		cameras.cameras = Enumerable.Range(0, 3).Select(i => Child(car, "cameras" + i).AddComponent<Camera>()).ToArray();
		cameras.cameras[0].gameObject.AddComponent<CameraScript>().target = car.transform;
		// Out of Host.objects, the car and its children never wake or update; only copies made by
		// Instantiate play, with the camera target remapped to the copy.
		Host.Prefab(car);
		return car;
	}

	static void Tank()
	{
		var gui = Script<GuiManager>();
		var tank = TankPrefab();
		// All three choices are the same tank prefab.
		gui.Cars = new[] { tank, tank, tank };
		Wire(gui);
		var fire = Trigger<FireEffect>();
		Child(fire.gameObject, "Fire");
		Wire(fire);
		new GameObject("Boms") { tag = "Boms" }.AddComponent<Collider>();
		var handle = Wire(Trigger<HandleTank>());
		handle.firCam.enabled = false;
		handle.firCam.transform.position = new Vector3(0, 10, 0);
		var shooter = Script<Shooter>();
		shooter.gameObject.AddComponent<AudioSource>();
		shooter.gameObject.AddComponent<LineRenderer>();
		shooter.fpsCam = handle.firCam;
		Wire(shooter);
		Script<RayViewer>().fpsCam = handle.firCam;
		// Target is 20 units along +z from the firing camera at its height, so a ray from it along
		// +z meets the 0.5 radius sphere at 19.5.
		new GameObject("Target").AddComponent<Collider>().transform.position = new Vector3(0, 10, 20);
		Off("pausePanel", "completePanel", "Fire");
	}

	/// <summary>A tank prefab: its controller and input, and a wheel on each side with its track,
	/// spring, hinges and track point.</summary>
	static GameObject TankPrefab()
	{
		var tank = Player("Cars0");
		var controller = tank.AddComponent<TankController>();
		tank.AddComponent<TankInput>().Controller = controller;
		foreach (var right in new[] { false, true })
		{
			var joint = Child(tank, right ? "RightWheel" : "LeftWheel").AddComponent<WheelJoint>();
			joint.transform.localPosition = new Vector3(right ? 1 : -1, 0, 0);
			joint.isRight = right;
			joint.Controller = controller;
			joint.MotorWheel = joint;
			joint.WheelParameters = new WheelJoint.Parameters();
			// Parenting Wire's new objects to the wheel keeps them in the prefab, so Host.Prefab
			// removes them with the tank and Instantiate copies and remaps them; the lines below
			// use the fields Wire has just filled.
			Wire(joint, joint.transform);
			Child(joint.TrackPoints.gameObject, "TrackPoint").transform.localPosition = new Vector3(0, -0.5f, 0);
			Child(joint.Wheel.gameObject, "WheelMesh");
			// The hinges share objects with the Rigidbodies Wire made, so setting a used motor
			// finds its body through GetComponent.
			joint.SpringRigidbody.gameObject.AddComponent<HingeJoint>();
			joint.WheelRigidbody.gameObject.AddComponent<HingeJoint>();
			joint.WheelRigidbody.gameObject.AddComponent<Collider>();
			joint.tracksController.MotorWheel = joint.WheelRigidbody;
		}
		Host.Prefab(tank);
		return tank;
	}

	static GameObject Player(string name)
	{
		// The Player tag makes copies findable by FindGameObjectWithTag, which Program's enter
		// line uses by default.
		var player = new GameObject(name) { tag = "Player" };
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		return player;
	}

	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static T Script<T>() where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	static T Trigger<T>() where T : Component
	{
		var script = Script<T>();
		script.gameObject.AddComponent<Collider>();
		return script;
	}

	/// <summary>Gives each empty public field of the script that holds an engine object a new one of
	/// its name (a GameObject, a component on one, a Material or an AudioClip).</summary>
	static T Wire<T>(T script, Transform parent = null) where T : Component
	{
		foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			var type = field.FieldType;
			// Filled fields, non-engine types and the FoundByTag names are left for the scripts.
			if (field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type) || FoundByTag.Contains(field.Name)) continue;
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(type);
				asset.name = field.Name;
				field.SetValue(script, asset);
				continue;
			}
			var go = new GameObject(field.Name);
			go.transform.parent = parent;
			// A Transform field takes the new object's own transform, since every GameObject
			// already has one; other component types are added to it.
			field.SetValue(script, type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.AddComponent(type));
		}
		return script;
	}

	static void Off(params string[] names)
	{
		// Matching covers the whole scene, inactive objects included.
		foreach (var go in Host.objects.Where(o => names.Contains(o.name)).ToList()) go.SetActive(false);
	}
}
