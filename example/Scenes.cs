// The host's part: what Unity and the game's scene files would build. The menu object, the levels and the
// prefabs, with every inspector field that src/ reads filled; art and sounds are blank named placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sets up a run as a host would: it resets the engine, registers three levels as a name and a
/// builder, stores a "Player" prefab under that name, makes the menu object with its MainMenu
/// fields filled, then loads level 1. Named, Child and Place make the placeholder assets, child
/// objects and placed root objects that the builders use. Gun, Hit and PlayerPrefab build whole
/// hierarchies and pass them to Engine.Prefab, which takes them off the scene list so they get no
/// messages until cloned. Reset must run first, since it empties the level table and object list
/// that the later lines fill.
/// </summary>
public static class Scenes {
	public static void Start() {
		Engine.Reset();
		// Load destroys the root objects not marked to survive, then runs the builder, so levels 2
		// and 3 build the same Map and differ only in the name that Application.loadedLevelName
		// reports.
		Engine.levels[1] = new KeyValuePair<string, Action>("MainMenu", () => MainCamera());
		Engine.levels[2] = new KeyValuePair<string, Action>("HalfLife", Map);
		Engine.levels[3] = new KeyValuePair<string, Action>("Dust2", Map);
		PhotonNetwork.prefabs["Player"] = PlayerPrefab();
		GameObject menu = new GameObject("menu");
		menu.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		// The menu is in the scene, so AddComponent sends Awake at once, before any of the fields
		// below are set.
		MainMenu main = menu.AddComponent<MainMenu>();
		main.halflife = Named<GUISkin>("menu", "title", "servers", "options", "list", "start", "loading");
		main.tex = Named<Texture>("logo", "close", "icon", "banner", "spinner", "player colour", "cursor colour", "bar");
		main.mousespeed = 5;
		main.quality1 = new[] { "Fastest", "Good", "Fantastic" };
		// Both fields hold one array instance, so a change to an element through either shows in
		// the other.
		main.color1 = main.color2 = new[] { "Red", "Green", "Blue", "Yellow" };
		main.background = Child(menu, "background").AddComponent<GUITexture>();
		Engine.Load(1);
	}

	static T[] Named<T>(params string[] names) where T : UnityEngine.Object, new() {
		return names.Select(n => new T { name = n }).ToArray();
	}

	/// <summary>
	/// Parenting keeps the world position, here the origin, so the child's local position becomes
	/// the parent's offset negated; callers that need an offset set localPosition afterwards.
	/// </summary>
	static GameObject Child(GameObject parent, string name, string tag = "Untagged") {
		GameObject child = new GameObject(name) { tag = tag };
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Place(string name, string tag, float x, float y, float z) {
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static void MainCamera() {
		GameObject camera = Place("Main Camera", "MainCamera", 0, 2, -5);
		camera.AddComponent<Camera>();
		camera.AddComponent<effect_camera>();
		camera.AddComponent<Vignetting>();
		camera.AddComponent<BloomAndLensFlares>();
		camera.AddComponent<BlurEffect>();
		camera.AddComponent<SepiaToneEffect>();
	}

	// Levels 2 and 3: a floor 40 wide with its top at 0, a wall ahead, two spawn points, a ladder, the crosshair.
	static void Map() {
		MainCamera();
		// A centre at -0.5 with a height of 1 puts the floor's top at 0.
		Place("floor", "Untagged", 0, -0.5f, 0).AddComponent<Collider>().size = new Vector3(40, 1, 40);
		Place("wall", "Untagged", 0, 2, 15).AddComponent<Collider>().size = new Vector3(40, 4, 1);
		// Half the player box's height of 1.2 is 0.6, so a player placed here stands with its
		// bottom on the floor's top.
		Place("spawn", "point", 0, 0.6f, 0);
		Place("spawn", "point", 3, 0.6f, 0);
		Place("ladder", "up", -3, 0.6f, -3);
		Place("crosshair", "Untagged", 0, 0, 0).AddComponent<GUITexture>();
	}

	static Transform Gun(string name, bool flash) {
		GameObject gun = new GameObject(name);
		gun.AddComponent<Animation>();
		gun.AddComponent<AudioSource>();
		if (flash) {
			GameObject muzzle = Child(gun, "gun2_flash");
			muzzle.AddComponent<Renderer>();
			muzzle.AddComponent<muzzal>();
		}
		return Engine.Prefab(gun).transform;
	}

	static GameObject Hit(string name) {
		GameObject hit = new GameObject(name);
		hit.AddComponent<AudioSource>();
		hit.AddComponent<hiter>().hit_snd = Named<AudioClip>("hit1", "hit2", "hit3");
		hit.AddComponent<destory_bullet>();
		return Engine.Prefab(hit);
	}

	// The "Player" prefab: a box 0.5 x 1.2 x 0.5 whose camera sits 0.3 above its centre.
	static GameObject PlayerPrefab() {
		GameObject p = new GameObject("Player") { tag = "Player" };
		p.AddComponent<CharacterController>().size = new Vector3(0.5f, 1.2f, 0.5f);
		p.AddComponent<PhotonView>();
		p.AddComponent<AudioSource>();
		Player player = p.AddComponent<Player>();
		player.cam_pos = new Vector3(0, 0.3f, 0);
		// The guns, like the hit, bomb and die prefabs below, are roots of their own rather than
		// children of the player, so a clone of the player keeps references to these same objects;
		// only references into the player's own hierarchy, such as mesh_render and hands, are
		// remapped to the copy.
		player.gun = new[] { Gun("Gun1", false), Gun("Gun2", true), Gun("Gun3", false), Gun("Gun4", true) };
		player.mesh_render = Enumerable.Range(0, 7).Select(i => Child(p, "mesh" + i)).Select(g => g.AddComponent<Renderer>().transform).ToArray();
		player.materials = Named<Material>("skin", "clothes");
		player.hands = Child(p, "empety").transform;
		player.body = Child(p, "body").transform;
		player.spine = Child(p, "spine").transform;
		player.player_anm = p.AddComponent<Animation>();
		GameObject nameTag = Child(p, "name tag", "3dtext");
		// Set after parenting: 0.9 above the centre is 0.3 above the top of the 1.2-high box.
		nameTag.transform.localPosition = new Vector3(0, 0.9f, 0);
		nameTag.AddComponent<Renderer>();
		player.text3 = nameTag.AddComponent<TextMesh>();
		player.player_step = Named<AudioClip>("step1", "step2");
		player.gun1_snd = Named<AudioClip>("knife");
		player.gun2_snd = Named<AudioClip>("pistol shot", "pistol reload");
		player.gun3_snd = Named<AudioClip>("throw", "bomb reload");
		player.gun4_snd = Named<AudioClip>("rifle shot", "magazine out", "magazine in");
		player.gui_tex = Named<Texture>("health", "ammo", "money", "gun1", "gun2", "gun3", "gun4", "bullets");
		player.gui_skin = Named<GUISkin>("hud", "window", "shop");
		player.tex1 = new Texture2D { name = "close" };
		GameObject red = new GameObject("hit_red") { tag = "hit_red" };
		Collider touch = red.AddComponent<Collider>();
		touch.size = new Vector3(0.04f, 0.04f, 0.04f);
		// As a trigger it sends OnTriggerEnter instead of OnCollisionEnter on contact, and rays
		// and landing pass through it.
		touch.isTrigger = true;
		player.hit_red = Engine.Prefab(red);
		player.hit1 = Hit("hit1");
		player.hit2 = Hit("hit2");
		GameObject bombObject = new GameObject("bomb");
		bombObject.AddComponent<AudioSource>();
		bombObject.AddComponent<Collider>().size = new Vector3(0.1f, 0.1f, 0.1f);
		bombObject.AddComponent<bomb>().xbomb = Engine.Prefab(new GameObject("xbomb") { tag = "xbomb" });
		player.bomb1 = Engine.Prefab(bombObject);
		player.flash2_2 = Child(p, "flash");
		player.flash2_2.AddComponent<Renderer>().enabled = false;
		player.die_object = Engine.Prefab(new GameObject("die"));
		return Engine.Prefab(p);
	}
}
