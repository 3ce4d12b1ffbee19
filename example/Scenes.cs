// The game's four scenes, built in code from blank placeholders with the objects and wiring that the scripts look up.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EVP;

public static class Scenes
{
	public static void Register()
	{
		Host.scenes["Main Menu"] = Main_Menu;
		Host.scenes["Vehicle Selection"] = Vehicle_Selection;
		Host.scenes["Level Selection"] = Level_Selection;
		Host.scenes["level"] = Level;
	}

	static GameObject Node(string name, GameObject parent, params Type[] types)
	{
		var g = new GameObject(name, types);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Place(GameObject g, float x, float y, float z, float yaw = 0)
	{
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		return g;
	}

	static GameObject Box(string name, GameObject parent, Vector3 position, Vector3 size, bool trigger, string tag = "Untagged")
	{
		var g = Place(Node(name, parent), position.x, position.y, position.z);
		var box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		g.tag = tag;
		return g;
	}

	// The node at a child path, with blank children added to reach each index.
	static GameObject At(GameObject g, params int[] path)
	{
		foreach (int i in path)
		{
			while (g.transform.childCount <= i) Node(g.name + "/" + g.transform.childCount, g);
			g = g.transform.GetChild(i).gameObject;
		}
		return g;
	}

	static T Add<T>(GameObject g) where T : Component => g.GetComponent<T>() ?? g.AddComponent<T>();

	static Text Label(GameObject g, string name, string text = "")
	{
		g.name = name;
		var label = Add<Text>(g);
		label.text = text;
		return label;
	}

	static GameObject Hidden(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static LoadScene Loader()
	{
		var ls = Node("LoadScene", null, typeof(bl_SceneLoader), typeof(LoadScene)).GetComponent<LoadScene>();
		ls.loader = ls.GetComponent<bl_SceneLoader>();
		ls.btn_on = Node("btn_on", ls.gameObject, typeof(AudioSource)).GetComponent<AudioSource>();
		ls.btn_off = Node("btn_off", ls.gameObject, typeof(AudioSource)).GetComponent<AudioSource>();
		return ls;
	}

	static void Main_Menu()
	{
		Loader();
		var menu = Node("menu", null);
		var music = Node("music", null, typeof(AudioSource));
		Node("sound", null, typeof(sound)).GetComponent<sound>().sound_container = music;
		var sc = Node("sound_controll", menu, typeof(sound_controll)).GetComponent<sound_controll>();
		sc.sound = music;
		sc.soundon_btn = Node("sound_on", menu);
		sc.soundoff_btn = Node("sound_off", menu);
		var w = Node("warning", null, typeof(warning)).GetComponent<warning>();
		w.warning_panel = Hidden(Node("warning_panel", null));
		w.main = new[] { menu };
	}

	static void Vehicle_Selection()
	{
		Loader();
		var ui = Node("ui", null);
		var gc = Node("GameController", null, typeof(GameController)).GetComponent<GameController>();
		gc.cars = new[] { Place(Node("car_0", null), 0, 0, 0), Place(Node("car_1", null), 10, 0, 0) };
		gc.cam = new[] { Place(Node("cam_0", null), 0, 2, -6).transform, Place(Node("cam_1", null), 10, 2, -6).transform };
		gc.btn_on = Node("btn_on", gc.gameObject, typeof(AudioSource)).GetComponent<AudioSource>();
		gc.btn_off = Node("btn_off", gc.gameObject, typeof(AudioSource)).GetComponent<AudioSource>();
		var prev = Node("prev", ui, typeof(Button));
		prev.GetComponent<Button>().interactable = false;
		gc.UI = new[] { prev, Node("next", ui, typeof(Button)), Label(Node("", ui), "price", "FREE").gameObject, Label(Node("", ui), "coins").gameObject,
			Hidden(Node("lock_0", ui)), Hidden(Node("lock_1", ui)), Hidden(Node("lock_2", ui)), Hidden(Label(Node("", ui), "message").gameObject) };
		var camera = Place(Node("camera", null, typeof(Camera), typeof(Flying_Camera)), 0, 2, -6);
		camera.tag = "MainCamera";
		var w = Node("warning", null, typeof(warning_for_vehicle_selection)).GetComponent<warning_for_vehicle_selection>();
		w.warning_panel = Hidden(Node("warning_panel", null));
		w.main = new[] { ui };
	}

	static void Level_Selection()
	{
		Loader();
		var ui = Node("ui", null);
		Node("level_num", null, typeof(level_num)).GetComponent<level_num>().levels = Enumerable.Range(1, 20).Select(i =>
		{
			var b = Node("level_" + i, ui, typeof(Button));
			b.GetComponent<Button>().interactable = false;
			Label(Node("", b), "level_" + i + "_label");
			return b;
		}).ToArray();
		var w = Node("warning", null, typeof(warning_for_level_selection)).GetComponent<warning_for_level_selection>();
		w.warning_panel = Hidden(Node("warning_panel", null));
		w.main = new[] { ui };
	}

	static Transform Car(string name)
	{
		var car = Node(name, null, typeof(Rigidbody), typeof(VehicleController), typeof(VehicleStandardInput), typeof(RigidbodyPause), typeof(VehicleAudio),
			typeof(Lights), typeof(Health_System), typeof(VehicleVisuals), typeof(myWheelRotation));
		Box("Body", car, new Vector3(0, 1.3f, 0), new Vector3(1.6f, 0.4f, 3.6f), false, "Parking_cube");
		Box("Raycast_cube", car, new Vector3(0, 0.5f, 0), new Vector3(1.8f, 1, 4), false, "Raycast_cube");
		Place(Node("Raycast_", car, typeof(Raycast_)), 0, 0.5f, 1.9f);
		car.GetComponent<Lights>().lights = Enumerable.Range(0, 4).Select(i => Node("light_" + i, car, typeof(Renderer))).ToArray();
		car.GetComponent<Health_System>().orbit_camera_target = Node("orbit_camera_target", car).transform;
		car.GetComponent<VehicleVisuals>().steeringWheel = Node("steering_wheel", car).transform;
		var wheels = car.GetComponent<myWheelRotation>();
		wheels.wheels = Node("wheels", car);
		wheels.TargetRotation = Node("wheel_colliders", car);
		for (int i = 0; i < 4; i++)
		{
			Node("wheel_" + i, wheels.wheels);
			Node("wheel_collider_" + i, wheels.TargetRotation);
		}
		foreach (string cam in new[] { "cam1", "cam2", "cam3" })
			Node(cam, car).tag = cam;
		return Hidden(car).transform;
	}

	// Child 4 holds Parking, child 6 the base; the sensors sit just outside the bay's edges.
	static GameObject Bay()
	{
		var bay = Node("parking_bay", null);
		Box("Front", bay, new Vector3(0, 0.5f, 4.2f), new Vector3(3, 1, 0.2f), false, "Front");
		Box("Back", bay, new Vector3(0, 0.5f, -4.2f), new Vector3(3, 1, 0.2f), false, "Back");
		var front = Box("front_sensor", bay, new Vector3(0, 1, 3.8f), new Vector3(3, 2, 0.4f), true).AddComponent<fron_trig>();
		var back = Box("back_sensor", bay, new Vector3(0, 1, -3.8f), new Vector3(3, 2, 0.4f), true).AddComponent<back_trig>();
		var spot = Box("Parking", bay, new Vector3(0, 1.5f, 0), new Vector3(3, 3, 7), true);
		var left = Box("left_sensor", bay, new Vector3(-1.8f, 1, 0), new Vector3(0.4f, 2, 7), true).AddComponent<outer_collider>();
		var floor = Node("base", bay, typeof(Renderer), typeof(Move_Arrow_Offset));
		var right = Box("right_sensor", bay, new Vector3(1.8f, 1, 0), new Vector3(0.4f, 2, 7), true).AddComponent<right_trig>();
		front.outer_colliders_ob = back.outer_colliders_ob = left.outer_colliders_ob = right.outer_colliders_ob = spot;
		var parking = spot.AddComponent<Parking>();
		parking.bg_base = floor;
		parking.mats = new[] { new Material { name = "bay" }, new Material { name = "parked" } };
		return Host.Prefab(bay);
	}

	// Behind the car's start, off its path to the bay: obstacle, barrier, slider and pit.
	static GameObject Props(int level)
	{
		var props = Place(Node("props_" + level, null), 40 * (level - 1), 0, 0);
		Box("obstacle", props, new Vector3(0, 0.5f, -6), new Vector3(3, 1, 0.5f), true).layer = 8;
		Box("barrier", props, new Vector3(0, 0.5f, -10), new Vector3(3, 0.3f, 0.3f), false, "stopper_1").AddComponent<Stopper>();
		var slider = Place(Node("slider", props, typeof(Stopper_2)), 0, 0, -14);
		slider.tag = "stopper_2";
		Box("right_side", slider, new Vector3(0, 0.5f, 0), new Vector3(3, 1, 0.5f), false).AddComponent<go_right_side>();
		Box("left_side", slider, new Vector3(0, 0.5f, -6), new Vector3(3, 1, 0.5f), false).AddComponent<go_left_side>();
		Box("pit", props, new Vector3(0, 0.5f, -26), new Vector3(3, 1, 2), true).AddComponent<pit_triggered>();
		return Host.Prefab(props);
	}

	static void Level()
	{
		var loader = Node("bl_SceneLoader", null, typeof(bl_SceneLoader)).GetComponent<bl_SceneLoader>();
		var timer_ob = Node("timer", null, typeof(Text), typeof(timer));
		var gp = Node("GamePlay", null, typeof(GamePlay), typeof(AD)).GetComponent<GamePlay>();
		gp.loader = loader;
		gp.UI = Enumerable.Range(0, 16).Select(i => Node("UI" + i, null)).ToArray();
		foreach (int i in new[] { 0, 1, 3, 4 })
			Label(At(gp.UI[i], 2, 3, 0), "score_" + i);
		Add<Button>(At(gp.UI[6], 0, 0));
		Add<Button>(At(gp.UI[6], 1));
		Add<CanvasGroup>(At(gp.UI[6], 2));
		var wheel = Node("touch_wheel", At(gp.UI[6], 4), typeof(TouchWheelRotator)).GetComponent<TouchWheelRotator>();
		wheel.wheel = new Texture2D();
		Add<Button>(At(gp.UI[7], 0));
		Label(At(gp.UI[7], 1, 0), "coins");
		var level_label = Label(At(gp.UI[7], 2, 0), "level");
		gp.health_bar = At(gp.UI[7], 3);
		Add<Image>(gp.health_bar).fillAmount = 0;
		Label(At(gp.UI[7], 5, 0), "parking_left");
		Label(At(gp.UI[7], 6, 0), "speed");
		Label(At(gp.UI[7], 7, 0), "gear");
		Add<Button>(At(gp.UI[7], 8));
		for (int i = 0; i < 3; i++)
			Label(Hidden(At(gp.UI[10], i)), "countdown", "" + (3 - i));
		gp.wheel_trans = Node("wheel_trans", null);
		wheel.ob = gp.wheel_trans.transform;
		gp.MSG = Hidden(Node("reverse_parking_msg", null));
		gp.Gear = Node("Gear", null, typeof(RectTransform), typeof(AudioSource));
		gp.reverse_sound = Node("reverse_sound", null, typeof(AudioSource));
		var sounds = Node("sounds", null);
		gp.brake_sound = sounds.AddComponent<AudioSource>();
		gp.indicator_sound = sounds.AddComponent<AudioSource>();
		gp.reset_vehicle_sound = sounds.AddComponent<AudioSource>();
		gp.victory_sound = sounds.AddComponent<AudioSource>();
		gp.car_crash = sounds.AddComponent<AudioSource>();
		gp.smooth_camera_txt = Hidden(Label(Node("", null), "smooth_camera_txt").gameObject);
		gp.camera_ob = Node("Main Camera", null, typeof(Camera), typeof(AudioSource), typeof(SmoothFollowCSharp_), typeof(SmoothCameraOrbit));
		gp.camera_ob.tag = "MainCamera";
		gp.main_camera_sound_off = gp.camera_ob.GetComponent<AudioSource>();
		gp.parking_parent = Node("parking_left", null);
		Node("arrow_base", gp.parking_parent);
		Node("focus_on_target", null, typeof(focus_on_target)).GetComponent<focus_on_target>().arrow = gp.parking_parent;

		var pp = Node("PLAYER_POSITION", null, typeof(PLAYER_POSITION)).GetComponent<PLAYER_POSITION>();
		pp.t = timer_ob;
		pp.parking = Bay();
		pp.player = new[] { Car("car_0"), Car("car_1") };
		pp.position = Enumerable.Range(0, 20).Select(j => Place(Node("start_" + (j + 1), null), 40 * j, 0, 0, j >= 10 && j < 15 ? 180 : 0).transform).ToArray();
		pp.parking_position = Enumerable.Range(0, 20).Select(j => Place(Node("bay_" + (j + 1), null), 40 * j, 0, 14).transform).ToArray();
		pp.level_time = Enumerable.Range(0, 20).Select(j => 30f + j).ToArray();
		pp.current_level = level_label;
		pp.parking_left = gp.parking_parent;
		pp.props = Enumerable.Range(1, 20).Select(Props).ToArray();

		var ai = Node("instantiate_AI", null, typeof(instantiate_AI)).GetComponent<instantiate_AI>();
		ai.prefab_ = new[] { Host.Prefab(Node("AI_car", null)) };
		ai.position = new[] { Place(Node("AI_position", null), -8, 0, 14).transform };
	}
}
