/*
 * Runs one networked first-person player. The local copy reads input in FixedUpdate to move a
 * CharacterController, aim the camera and switch between four weapon prefabs held under the
 * camera. Fire, reload and switch delays are counted in physics ticks. Shots and footsteps go out
 * as RPCs to all clients, and each copy raycasts from the main camera if it owns the view or from
 * its held weapon otherwise; only the owning copy adds score. OnGUI draws the HUD, a player list
 * while Tab is held and a shop that spends score and sets flags in bgun. Mouse settings, menu
 * state and colour are read from the MainMenu on the object named "menu", and SetIsRemotePlayer
 * decides whether input, HUD and damage run on this copy.
 */
using UnityEngine;

/// <summary>
/// Photon.MonoBehaviour supplies the photonView through which every RPC below is sent and which
/// tells each copy whether it owns the view.
/// </summary>
public class Player : Photon.MonoBehaviour {
    /// <summary>
    /// speed scales the input axes into units per second, jump_speed becomes the upward velocity on
    /// a jump, and gravity is taken off the vertical velocity every second; rotation_speed is
    /// overwritten each tick from MainMenu.mousespeed whenever the menu object exists.
    /// </summary>
    public float speed = 5f;
    public float jump_speed = 5f;
    public float rotation_speed = 2f;
    public float gravity = 50f;

    /// <summary>
    /// Starts true, so a copy skips input, HUD and damage until SetIsRemotePlayer(false) is called
    /// on it.
    /// </summary>
    private bool isRemotePlayer = true;
    private bool revmouse;
    private bool mouselook;
    private Quaternion rotation;

    /// <summary>
    /// Weapon in use, 1 to 4; it picks the branch in FixedUpdate, the HUD ammo label and whether
    /// right mouse zooms.
    /// </summary>
    private int sel_gun = 1;

    /// <summary>
    /// Clamped to 0..100 every tick, and player_die is called on any tick where it is 0.
    /// </summary>
    public float health = 100f;

    /// <summary>
    /// With the value 4 every number key passes its use_gun test, so only the bgun flags limit
    /// weapons 2 to 4.
    /// </summary>
    private int use_gun = 4;
    /// <summary>
    /// Prefabs for weapons 1 to 4 at indices 0 to 3; the switch code compares hands.name with
    /// "Gun1(Clone)" and so on, so it relies on the prefab names plus the "(Clone)" suffix that
    /// Instantiate adds.
    /// </summary>
    public Transform[] gun;
    /// <summary>
    /// Indices 0, 1, 4, 5 and 6 are shown or hidden by the anm2 state; on the local copy every
    /// entry is hidden again later in the same tick.
    /// </summary>
    public Transform[] mesh_render;
    /// <summary>
    /// Recoloured once in Start according to player_color.
    /// </summary>
    public Material[] materials;
    public Transform hands;
    public Transform body;
    public Transform spine;

    /// <summary>
    /// Velocity kept between ticks; its y part carries jump and gravity across ticks while the
    /// player is airborne.
    /// </summary>
    private Vector3 dir_mov;
    /// <summary>
    /// Local position the held weapon rests at after a switch; walking bob adds a small offset to
    /// its z.
    /// </summary>
    private Vector3 gun_mov;
    /// <summary>
    /// Taken from the Below flag of the last CharacterController.Move, so it always describes the
    /// previous tick.
    /// </summary>
    private bool grounded = false;

    public Animation player_anm;
    public Animation hands_anm;
    /// <summary>
    /// Leg animation state: 0 idle, 1 walk, 2 jump, set on the local copy further down in
    /// FixedUpdate.
    /// </summary>
    [HideInInspector]
    public int anm;
    /// <summary>
    /// Upper-body state: 0 to 5 are idle and shot for the first three weapons, 6 and 7 belong to
    /// weapon 4, and -1 matches no branch, so the previous clip and meshes stay as they were.
    /// </summary>
    [HideInInspector]
    public int anm2;

    public AudioClip[] player_step;
    /// <summary>
    /// Counts walking ticks; a footstep RPC goes out when it reaches 1 and 21, and it wraps after
    /// passing 40.
    /// </summary>
    [HideInInspector]
    public float step_time;

    /// <summary>
    /// Index 0 is the shot sound; index 1, and index 2 for weapon 4, are played at set points
    /// during a reload.
    /// </summary>
    public AudioClip[] gun1_snd;
    public AudioClip[] gun2_snd;
    public AudioClip[] gun3_snd;
    public AudioClip[] gun4_snd;
    /// <summary>
    /// gui_tex 0 to 2 are HUD icons and 3 to 7 the shop buttons; gui_skin 0 is the HUD, 1 the
    /// windows and 2 the shop buttons.
    /// </summary>
    public Texture[] gui_tex;
    public GUISkin[] gui_skin;

    /// <summary>
    /// hit_red is spawned where a ray hits a Player-tagged object, hit2 on other surfaces for
    /// weapon 1, hit1 for weapons 2 and 4, and bomb1 is what weapon 3 spawns.
    /// </summary>
    public GameObject hit_red;
    public GameObject hit1;
    public GameObject hit2;
    public GameObject bomb1;

    /// <summary>
    /// Accumulated yaw and pitch from the mouse; y is clamped to -70..70.
    /// </summary>
    private float x;
    private float y;

    /// <summary>
    /// Cycles 0,1,2,3; an upper-body state is written only when it is above 1, so two ticks out of
    /// four set a real state and the other two set -1.
    /// </summary>
    private float x2 = 0;

    /// <summary>
    /// timer is the bob phase, advancing 0.0005 per walking tick; timer1 counts ticks since the
    /// last weapon switch and must pass sel_time before the weapon works.
    /// </summary>
    private float timer = 0;
    private float timer1 = 0;

    /// <summary>
    /// sel_time is the switch delay in ticks (30, 80, 50, 50 for weapons 1 to 4). shot_time counts
    /// ticks while fire is held and a shot fires only on the tick it equals 1, so the wrap point
    /// sets the cadence: it wraps above 20 for weapons 1 and 2 (one shot per 21 ticks), above 50
    /// for weapon 3 and above 5 for weapon 4.
    /// </summary>
    private float sel_time = 0;
    private float shot_time = 0;

    /// <summary>
    /// Ticks left in the current reload, set to 180, 92 or 80; firing is blocked while it is 1 or
    /// more.
    /// </summary>
    private int reload = 0;
    /// <summary>
    /// Rounds fired since the last reload; a reload tries to move this many from the reserve into
    /// the magazine.
    /// </summary>
    public int gun2_r1 = 0;
    private int gun3_r1 = 0;
    private int gun4_r1 = 0;

    public GameObject flash2;
    public GameObject flash2_2;

    /// <summary>
    /// bul1 is the magazine (7 full) and bul2 the reserve, capped at 28 by Update; weapon 3 holds 3
    /// with a cap of 12, and weapon 4 holds 30 with a cap of 90.
    /// </summary>
    public int gun2_bul1 = 7;
    public int gun2_bul2 = 14;

    private int gun3_bul1 = 3;
    private int gun3_bul2 = 6;

    private int gun4_bul1 = 30;
    private int gun4_bul2 = 60;

    /// <summary>
    /// Set only in Start, when an object named "menu" exists; OnGUI and guns_show read MainMenu
    /// through it.
    /// </summary>
    private GameObject menu;
    public GameObject die_object;
    /// <summary>
    /// Copy of MainMenu.game_menu, refreshed only in the local copy's OnGUI; 0 means in play, and
    /// most input also requires a locked cursor.
    /// </summary>
    private int active;
    public int player_color;
    public int score;
    /// <summary>
    /// Copy of MainMenu.chat; 1 opens the shop window.
    /// </summary>
    private int guns;
    /// <summary>
    /// Death count, raised only on the local copy and shown in the Tab list.
    /// </summary>
    public int die;
    /// <summary>
    /// Ownership flags for weapons 2, 3 and 4 at indices 0 to 2; 1 means bought.
    /// </summary>
    private int[] bgun;
    /// <summary>
    /// Name tag showing "name-health"; the local copy hides its own.
    /// </summary>
    public TextMesh text3;
	/// <summary>
	/// The local copy sets this to PhotonNetwork.playerName each tick, and every copy renames its
	/// GameObject to it, which is where the Tab list gets its names.
	/// </summary>
	public string text1 = string.Empty;
	public Texture2D tex1;
	
	/// <summary>
	/// The local copy stores the main camera rotation in cam_rot each tick, and it is applied to
	/// hands whenever that object is named "empety".
	/// </summary>
	public Vector3 cam_pos;
	public Quaternion cam_rot;

    /// <summary>
    /// Set to 1 on a jump; the next grounded tick plays the landing sound once and clears it.
    /// </summary>
    private int jump_snd;

    /// <summary>
    /// Returns at once on remote copies. It copies MainMenu state into active and guns on every GUI
    /// event, so the input checks in FixedUpdate see the value from the last GUI pass. The Tab list
    /// and the shop both use window ID 0.
    /// </summary>
    void OnGUI() {
    
        if (isRemotePlayer == true) return;

        MainMenu main_menu = menu.GetComponent<MainMenu>();
        active = main_menu.game_menu;
		guns = main_menu.chat;
        if (active == 0) {
        
            // The 600-pixel list is centred, e.g. with a 1280-pixel screen its left edge is at 640
            // - 300 = 340.
            if (Input.GetKey(KeyCode.Tab)) {
                GUI.skin = gui_skin[1];
                GUI.Window(0, new Rect(Screen.width / 2 - 300, 50, 600, Screen.height - 100), tab_window, string.Empty);
            }
			
			if (guns==1)
			{
                GUI.skin = gui_skin[1];
                GUI.Window(0, new Rect(Screen.width/2-150, Screen.height/2-150, 300, 400), guns_window, string.Empty);				
			}

            GUI.skin = gui_skin[0];
            GUI.Label(new Rect(10, Screen.height - 50, 40, 40), gui_tex[0]);
            // Health is rounded up for display, e.g. 37.5 shows as 38.
            GUI.Label(new Rect(40, Screen.height - 40, 100, 40), string.Empty + Mathf.Ceil(health));

            GUI.Label(new Rect(Screen.width - 50, Screen.height - 50, 30, 30), gui_tex[1]);
            GUI.Label(new Rect(300, Screen.height - 55, 105, 45), gui_tex[2]);
            GUI.Label(new Rect(360, Screen.height - 40, 100, 40), score.ToString());

            // Shows magazine|reserve; weapon 1 has no ammo, so it shows "--".
            if (sel_gun == 1) {
                GUI.Label(new Rect(Screen.width - 150, Screen.height - 40, 100, 40), "--");
            } else if (sel_gun == 2) {
                GUI.Label(new Rect(Screen.width - 150, Screen.height - 40, 100, 40), gun2_bul1 + "|" + gun2_bul2);
            } else if (sel_gun == 3) {
                GUI.Label(new Rect(Screen.width - 150, Screen.height - 40, 100, 40), gun3_bul1 + "|" + gun3_bul2);
            } else if (sel_gun == 4) {
                GUI.Label(new Rect(Screen.width - 150, Screen.height - 40, 100, 40), gun4_bul1 + "|" + gun4_bul2);
            }
        }
    }
	
	/// <summary>
	/// Bound to tab_show and guns_show in Start, so GUI.Window can only be given them after Start
	/// has run.
	/// </summary>
	private GUI.WindowFunction tab_window;
	private GUI.WindowFunction guns_window;
	
	/// <summary>
	/// Shop window. The top button closes it by setting MainMenu.chat to 0. Each weapon button is
	/// tinted red while unowned and green once owned, and a click buys it only if score covers the
	/// price and it is not owned yet, so the price is taken once. The weapon 1 button does nothing.
	/// </summary>
	void guns_show(int windowID) {
		MainMenu main_menu = menu.GetComponent<MainMenu>();
		if (GUI.Button(new Rect(270, 0, 120, 25), tex1)) {
            main_menu.chat = 0;
		}
		GUILayout.Label("Guns");		
		GUI.Box(new Rect(10, 30, 280, 360), string.Empty);
        GUI.skin = gui_skin[2];
		GUI.color = Color.green;
		if (GUI.Button(new Rect(30, 60, 100, 40), gui_tex[3])) {}
		GUI.Label(new Rect(160, 70, 150, 40), "Gun(1) - 0.0$");
		if (bgun[0]==0) {
            GUI.color = Color.red;
		}
		else {
            GUI.color = Color.green;
		}
		if (GUI.Button(new Rect(30, 110, 100, 40), gui_tex[4])) {
			// e.g. with score 120, clicking sets bgun[0] to 1 and leaves 20; a second click does
			// nothing because the flag is already 1.
			if (score>=100) {
				if (bgun[0]==0) {
	                bgun[0] = 1;
					score-=100;
				}
			}
		}
		GUI.Label(new Rect(160, 120, 150, 40), "Gun(2) - 100$");
		if (bgun[1]==0) {
            GUI.color = Color.red;
		}
		else {
            GUI.color = Color.green;
		}
		if (GUI.Button(new Rect(30, 160, 100, 40), gui_tex[5])) {
			if (score>=500) {
				if (bgun[1]==0) {
	                bgun[1] = 1;
					score-=500;
				}
			}
		}
		GUI.Label(new Rect(160, 170, 150, 40), "Gun(3) - 500$");
		if (bgun[2]==0) {
            GUI.color = Color.red;
		}
		else {
            GUI.color = Color.green;
		}
		if (GUI.Button(new Rect(30, 210, 100, 40), gui_tex[6])) {
			if (score>=1000) {
				if (bgun[2]==0) {
	                bgun[2] = 1;
					score-=1000;
				}
			}
		}
		GUI.Label(new Rect(160, 220, 150, 40), "Gun(4) - 1000$");
		
		GUI.color = Color.white;
		// Sets each reserve to its cap (28, 12, 90) rather than adding to it, e.g. a reserve of 10
		// becomes 28; the 150 is charged whenever score is at least 150, whatever the reserves
		// hold.
		if (GUI.Button(new Rect(30, 270, 100, 40), gui_tex[7])) {
            if (score >= 150) {
                score-= 150;
                gun2_bul2 = 28;
                gun3_bul2 = 12;
                gun4_bul2 = 90;
            }
		}
		GUI.Label(new Rect(160, 280, 150, 40), "Bullets - 150$");

		GUI.color = Color.yellow;
		// Score doubles as money throughout the shop.
		GUI.Label(new Rect(30, 330, 350, 40), "Your Money :      "+score+"$");
	}

	/// <summary>
	/// Lists every object tagged "Player" with its object name, the die and score fields of its
	/// Player component, one horizontal row each; the header buttons have no action.
	/// </summary>
	void tab_show(int windowID) {

		GUILayout.Space(10); 
		GUILayout.Label("Players Listing:");
		GUILayout.Space(15);
		
		GUI.Box(new Rect(10, 60, 580, Screen.height-170), string.Empty);
		
		if (GUI.Button(new Rect(10, 60, 290, 17), "Player Name")) {}
		if (GUI.Button(new Rect(290, 60, 80, 17), "Die")) {}
		if (GUI.Button(new Rect(360, 60, 130, 17), "Money")) {}
		if (GUI.Button(new Rect(480, 60, 110, 17), string.Empty)) {}

		foreach (GameObject user in GameObject.FindGameObjectsWithTag("Player")) {
		
			GUILayout.Space(5);
            GUILayout.BeginHorizontal();
            GUI.skin = gui_skin[0];
			GUILayout.Button(user.name, GUILayout.Width(280), GUILayout.Height(20));
			float deaths = Mathf.Ceil(user.GetComponent<Player>().die);
			GUILayout.Button(deaths.ToString(), GUILayout.Width(60), GUILayout.Height(20));		
			GUILayout.Button(Mathf.Ceil(user.GetComponent<Player>().score).ToString(), GUILayout.Width(120), GUILayout.Height(20));
			GUILayout.EndHorizontal();
		}
		
	}
	
    /// <summary>
    /// Passing false makes this the locally controlled copy, enabling input, HUD, trigger damage
    /// and death counting.
    /// </summary>
    public void SetIsRemotePlayer(bool val) {
        this.isRemotePlayer = val;
    }

    /// <summary>
    /// Allocates bgun with all flags 0, so nothing is bought at start, and wires the window
    /// delegates. Colour comes from MainMenu.qx2 - 2: qx2 of 2 gives red, 3 green, 4 blue, 5
    /// yellow, and any other value leaves the materials as they are.
    /// </summary>
    private void Start() {
        bgun = new int[3];
		tab_window = tab_show;
		guns_window = guns_show;

        if (GameObject.Find("menu")) {
            menu = GameObject.Find("menu");
            MainMenu main_menu = menu.GetComponent<MainMenu>();
            player_color = main_menu.qx2 - 2;
            switch (player_color) {
                case 0:
                    foreach (Material mat in materials) {
                        mat.color = Color.red;
                    }
                    break;
                case 1:
                    foreach (Material mat in materials) {
                        mat.color = Color.green;
                    }
                    break;
                case 2:
                    foreach (Material mat in materials) {
                        mat.color = Color.blue;
                    }
                    break;
                case 3:
                    foreach (Material mat in materials) {
                        mat.color = Color.yellow;
                    }
                    break;
            }
        }

    }

    /// <summary>
    /// Runs every frame on every copy, clamping score to 0..5000 and each reserve to its cap, so
    /// for example a score of 5030 after a hit drops back to 5000.
    /// </summary>
    void Update() {
        score = Mathf.Clamp(score, 0, 5000);
        gun2_bul2 = Mathf.Clamp(gun2_bul2, 0, 28);
        gun3_bul2 = Mathf.Clamp(gun3_bul2, 0, 12);
        gun4_bul2 = Mathf.Clamp(gun4_bul2, 0, 90);
        // Weapon 4 zooms while right mouse is held: the field of view moves 10% of the way to 40
        // each frame, e.g. 60, 58, 56.2; otherwise it eases back to 60 the same way.
        if (sel_gun == 4 && active == 0) {
            if (Input.GetMouseButton(1)) {
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 40, 0.1f);
            } else {
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60, 0.1f);
            }
        } else {
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60, 0.1f);
        }
    }

	private float ctime = 0.0f;
	
    private float yVelocity;
    private float z1;
    /// <summary>
    /// Every copy runs the first part: health clamp, settings from MainMenu, leg and upper-body
    /// clips, renaming, the death check and the name tag. The rest, after the remote check, runs
    /// only on the local copy.
    /// </summary>
    void FixedUpdate() {
        health = Mathf.Clamp(health, 0, 100);
        if (GameObject.Find("menu")) {
            GameObject menu_object = GameObject.Find("menu");
            MainMenu main_menu = menu_object.GetComponent<MainMenu>();
            rotation_speed = main_menu.mousespeed;
            revmouse = main_menu.revmouse;
            mouselook = main_menu.mouselook;
        }

        if (anm == 0) {
            player_anm.CrossFade("gun1_idle_down");
        } else if (anm == 1) {
            // While walking, the clip speed follows the vertical axis, so moving back plays it
            // reversed (e.g. -1); pure strafing uses the absolute horizontal value, so the clip
            // always runs forward.
            player_anm["gun1_walk_down"].speed = Mathf.Clamp(player_anm["gun1_walk_down"].speed, -1, 1);
            if (Input.GetAxis("Vertical") < 0 || Input.GetAxis("Vertical") > 0) {
                player_anm["gun1_walk_down"].speed = Input.GetAxis("Vertical");
            } else if (Input.GetAxis("Horizontal") < 0 || Input.GetAxis("Horizontal") > 0) {
                player_anm["gun1_walk_down"].speed = Mathf.Abs(Input.GetAxis("Horizontal"));
            }
            player_anm.CrossFade("gun1_walk_down");
        } else if (anm == 2) {
            player_anm.CrossFade("gun1_jump_down");
        }

        // Each anm2 value pairs a clip with the weapon mesh to show: 0/1 show index 4, 2/3 index
        // 6, 4/5 index 5, and 6/7 indices 0 and 1, with no clip change for 6 and 7.
        if (anm2 == 0) {
            player_anm.CrossFade("gun1_idle_top");
            mesh_render[0].renderer.enabled = false;
            mesh_render[1].renderer.enabled = false;

            mesh_render[4].renderer.enabled = true;
            mesh_render[5].renderer.enabled = false;
            mesh_render[6].renderer.enabled = false;
        } else if (anm2 == 1) {
            player_anm.CrossFade("gun1_shot_top");
            mesh_render[0].renderer.enabled = false;
            mesh_render[1].renderer.enabled = false;

            mesh_render[4].renderer.enabled = true;
            mesh_render[5].renderer.enabled = false;
            mesh_render[6].renderer.enabled = false;
        } else if (anm2 == 2) {
            player_anm.CrossFade("gun2_idle_top");
            mesh_render[0].renderer.enabled = false;
            mesh_render[1].renderer.enabled = false;

            mesh_render[4].renderer.enabled = false;
            mesh_render[5].renderer.enabled = false;
            mesh_render[6].renderer.enabled = true;
        } else if (anm2 == 3) {
            player_anm.CrossFade("gun2_shot_top");
            mesh_render[0].renderer.enabled = false;
            mesh_render[1].renderer.enabled = false;

            mesh_render[4].renderer.enabled = false;
            mesh_render[5].renderer.enabled = false;
            mesh_render[6].renderer.enabled = true;
        } else if (anm2 == 4) {
            player_anm.CrossFade("gun3_idle_top");
            mesh_render[0].renderer.enabled = false;
            mesh_render[1].renderer.enabled = false;

            mesh_render[4].renderer.enabled = false;
            mesh_render[5].renderer.enabled = true;
            mesh_render[6].renderer.enabled = false;
        } else if (anm2 == 5) {
            player_anm.CrossFade("gun3_shot_top");
            mesh_render[0].renderer.enabled = false;
            mesh_render[1].renderer.enabled = false;

            mesh_render[4].renderer.enabled = false;
            mesh_render[5].renderer.enabled = true;
            mesh_render[6].renderer.enabled = false;
        } else if (anm2 == 6) {
            mesh_render[0].renderer.enabled = true;
            mesh_render[1].renderer.enabled = true;

            mesh_render[4].renderer.enabled = false;
            mesh_render[5].renderer.enabled = false;
            mesh_render[6].renderer.enabled = false;
        } else if (anm2 == 7) {
            mesh_render[0].renderer.enabled = true;
            mesh_render[1].renderer.enabled = true;

            mesh_render[4].renderer.enabled = false;
            mesh_render[5].renderer.enabled = false;
            mesh_render[6].renderer.enabled = false;
        }

        this.transform.Translate(0, 0, 0.00001f);

        if (hands.name == "empety") {
            hands.localPosition = new Vector3(0, 0.2f, 0);
            hands.rotation = cam_rot;
        }

        this.gameObject.name = text1;
        // Checked on every copy, so each copy whose health reaches 0 runs player_die.
        if (health <= 0) {
            this.player_die();
        }
        text3.text = text1+ "-"+Mathf.CeilToInt(health);
		
        // Everything below runs only on the locally controlled copy.
        if (isRemotePlayer == true) return;
        text3.renderer.enabled = false;

        // Each "xbomb" object within 0.5 units takes 0.5 health per tick, so two nearby explosions
        // take 1 per tick.
        GameObject[] explosions = GameObject.FindGameObjectsWithTag("xbomb");
        foreach (GameObject explosion in explosions) {
            if (Vector3.Distance(explosion.transform.position, this.transform.position) < 0.5f) {
                health -= 0.5f;
            }
        }

        // Turns every TextMesh tagged "3dtext" toward this player, so other players' name tags
        // face the local viewer.
        TextMesh[] text_meshes = FindObjectsOfType(typeof(TextMesh)) as TextMesh[];
        foreach (TextMesh text_mesh in text_meshes) {
            if (text_mesh.gameObject.tag == "3dtext") {
                text_mesh.transform.LookAt(this.transform.position);
            }
        }
		text1 = PhotonNetwork.playerName;
		cam_rot = Camera.main.transform.rotation;

        if (flash2_2 != null) {
            flash2_2.renderer.enabled = false;
        }
        // Hides every mesh_render entry, overriding the anm2 choices above, so the owner sees only
        // the weapon held under the camera.
        foreach (Transform mesh in mesh_render) {
            mesh.renderer.enabled = false;
        }
        // Number keys switch only to weapons bought in the shop, and each switch zeroes timer1 so
        // the new weapon waits its sel_time before it can fire.
        if (active == 0 && Screen.lockCursor == true) {

            if (Input.GetKeyDown("1") && use_gun > 0)
            {
                timer1 = 0;
                sel_gun = 1;
            } else if (Input.GetKeyDown("2") && use_gun > 1 && bgun[0] == 1) {
                timer1 = 0;
                sel_gun = 2;
            } else if (Input.GetKeyDown("3") && use_gun > 2 && bgun[1] == 1) {
                timer1 = 0;
                sel_gun = 3;
            } else if (Input.GetKeyDown("4") && use_gun > 3 && bgun[2] == 1) {
                timer1 = 0;
                sel_gun = 4;
            }
        }

            // When the held object is not the prefab for sel_gun, it is destroyed and replaced by
            // a new instance parented to the camera. The new instance's local position is stored
            // as the bob base, the switch delay is set and any reload in progress is cancelled.
            if (sel_gun == 1) {
                if (hands.name != "Gun1(Clone)" && hands != null) {
                    Destroy(hands.gameObject);
                    hands = Instantiate(gun[0], Camera.main.transform.position, Camera.main.transform.rotation) as Transform;
                    hands_anm = hands.animation;
                    hands.parent = Camera.main.transform;
                    hands.localPosition = new Vector3(-0.015f, 0.03f, 0.04f);
                    gun_mov = hands.localPosition;

                    sel_time = 30;
                    reload = 0;
                }

            } else if (sel_gun == 2) {

                if (hands.name != "Gun2(Clone)" && hands != null) {
                    Destroy(hands.gameObject);
                    hands = Instantiate(gun[1], Camera.main.transform.position, Camera.main.transform.rotation) as Transform;
                    hands_anm = hands.animation;
                    hands.parent = Camera.main.transform;
                    hands.localPosition = new Vector3(0, 0, 0);
                    gun_mov = hands.localPosition;

                    sel_time = 80;
                    reload = 0;
                }

            } else if (sel_gun == 3) {

                if (hands.name != "Gun3(Clone)" && hands != null) {
                    Destroy(hands.gameObject);
                    hands = Instantiate(gun[2], Camera.main.transform.position, Camera.main.transform.rotation) as Transform;
                    hands_anm = hands.animation;
                    hands.parent = Camera.main.transform;
                    hands.localPosition = new Vector3(-0.005f, 0, 0.02f);
                    gun_mov = hands.localPosition;
                    timer1 = 0;
                    sel_time = 50;
                    reload = 0;
                }

            } else if (sel_gun == 4) {


                if (hands.name != "Gun4(Clone)" && hands != null) {
                    Destroy(hands.gameObject);
                    hands = Instantiate(gun[3], Camera.main.transform.position, Camera.main.transform.rotation) as Transform;
                    hands_anm = hands.animation;
                    hands.parent = Camera.main.transform;
                    hands.localPosition = new Vector3(-0.005f, 0, 0.02f);
                    gun_mov = hands.localPosition;
                    timer1 = 0;
                    sel_time = 50;
                    reload = 0;
                }

            }




            // On the ground with any movement axis non-zero, the legs walk and the bob and step
            // counters advance, as long as the game has input; otherwise the legs idle. In the air
            // the jump clip plays.
            if (grounded) {
                if (Input.GetAxis("Vertical") > 0 || Input.GetAxis("Vertical") < 0 || Input.GetAxis("Horizontal") > 0 || Input.GetAxis("Horizontal") < 0) {
                    if (active == 0 && Screen.lockCursor == true) {
                        anm = 1;
                        timer = timer + 0.0005f;
                        step_time++;
                    }
                    // step_time rises by whole steps, so each of these ranges catches only the
                    // values 1 and 21, giving two footstep RPCs per 40-tick cycle that every
                    // client plays.
                    if (step_time > 0 && step_time < 1.1) {
                        photonView.RPC("player_steps", PhotonTargets.All, 1);
                    }
                    if (step_time > 20 && step_time < 21.1) {
                        photonView.RPC("player_steps", PhotonTargets.All, 2);
                    }
                    if (step_time > 40) {
                        step_time = 0;
                    }
                    if (hands != null) {
                        // PingPong moves the z offset between 0 and 0.01; at 0.0005 per tick it
                        // takes 20 ticks out and 20 back.
                        hands.localPosition = new Vector3(gun_mov.x, gun_mov.y, gun_mov.z + Mathf.PingPong(timer, 0.01f));
                    }

                } else {
                    anm = 0;
                }
            } else {
                anm = 2;
            }

            if (hands != null && active == 0 && Screen.lockCursor == true) {
                // The held weapon eases 10% per tick toward the camera orientation offset by twice
                // the mouse movement, so it trails slightly behind fast turns.
                hands.rotation = Quaternion.Slerp(hands.rotation, Quaternion.Euler(Camera.main.transform.eulerAngles.x + Input.GetAxis("Mouse Y") * 2f, Camera.main.transform.eulerAngles.y - Input.GetAxis("Mouse X") * 2f, 0), 0.1f);
            }

            // Weapon 1 uses no ammo: once the switch delay has passed, holding fire sends gun1_rpc
            // on every 21st tick, and its ray reaches only 0.3 units.
            if (sel_gun == 1) {

                if (timer1 > sel_time) {

                    if (Input.GetButton("Fire1") && active == 0 && Screen.lockCursor == true) {
                        shot_time++;
                        if (shot_time > 0 && shot_time < 1.1f) {
                            photonView.RPC("gun1_rpc", PhotonTargets.All);
                            hands_anm.Play("hand1_shot1");

                            x2++;
                            if (x2 > 3) {
                                x2 = 0;
                            }

                            if (x2 > 1) {
                                anm2 = 1;
                            } else {
                                anm2 = -1;
                            }


                        }
                        if (shot_time > 20) {
                            shot_time = 0;
                        }

                    } else {
                        hands_anm.CrossFade("hand1_idle");



                        x2++;
                        if (x2 > 3) {
                            x2 = 0;
                        }

                        if (x2 > 1) {
                            anm2 = 0;
                        } else {
                            anm2 = -1;
                        }
                    }

                } else {
                    timer1++;
                }


            }



            // The muzzle flash is looked up by name each tick, so it is the flash object in the
            // current weapon instance.
            if (sel_gun == 2) {
                flash2 = GameObject.Find("gun2_flash");

                if (timer1 > sel_time) {
                    // A reload starts on R or an empty magazine, if none is running, the magazine
                    // is not already at 7 and the reserve is not empty. Rounds move at once, the
                    // smaller of rounds fired and reserve: with 5 fired and 14 in reserve the
                    // reserve drops to 9; with 5 fired and 3 in reserve all 3 move and 2 stay
                    // owed.
                    if (Input.GetKeyDown(KeyCode.R) || gun2_bul1 == 0) {
                        if (reload < 1 && gun2_bul1 != 7 && gun2_bul2 > 0) {
                            if (gun2_r1 > gun2_bul2) {
                                gun2_bul1 += gun2_bul2;
                                gun2_r1 -= gun2_bul2;
                                gun2_bul2 = 0;
                            } else {
                                gun2_bul2 -= gun2_r1;
                                gun2_bul1 += gun2_r1;
                                gun2_r1 = 0;
                            }

                            // The 180-tick countdown only blocks firing and drives the animation
                            // and sounds; the ammo has already moved.
                            reload = 180;
                        }
                    }
                    if (reload < 1) {
                        if (Input.GetButton("Fire1") && gun2_bul1 > 0 && active == 0 && Screen.lockCursor == true) {
                            shot_time++;
                            if (shot_time > 0 && shot_time < 1.1f) {
                                gun2_bul1--;
                                gun2_r1++;
                                hands_anm.Play("hand2_shot");


                                x2++;
                                if (x2 > 3) {
                                    x2 = 0;
                                }
                                if (x2 > 1) {
                                    anm2 = 3;
                                } else {
                                    anm2 = -1;
                                }

                                photonView.RPC("gun2_rpc", PhotonTargets.All);
                                // The flash is shown on the shot tick and hidden again when
                                // shot_time reaches 4.
                                flash2.renderer.enabled = true;
                            }
                            if (shot_time > 3 && shot_time < 4.1) {
                                flash2.renderer.enabled = false;
                            }
                            if (shot_time > 20) {
                                shot_time = 0;
                            }
                        } else {
                            if (flash2 != null) {
                                flash2.renderer.enabled = false;
                            }
                            x2++;
                            if (x2 > 3) {
                                x2 = 0;
                            }

                            if (x2 > 1) {
                                anm2 = 2;
                            } else {
                                anm2 = -1;
                            }

                        }
                    } else {
                        // reload is decremented before the checks, so the sound plays when it
                        // reaches 111 and 51, the only whole numbers in these ranges.
                        reload--;
                        flash2.renderer.enabled = false;
                        if ((reload > 50 && reload < 52) || (reload > 110 && reload < 112)) {
                            hands.audio.clip = gun2_snd[1];
                            hands.audio.Play();
                        }
                        hands_anm.CrossFade("hand2_reload");
                    }

                } else {
                    timer1++;
                }
            }



            // Weapon 3 follows the same magazine and reserve rules with a full magazine of 3 and a
            // 92-tick reload. It fires once per 51 held ticks, and the shot itself spawns bomb1
            // through gun3_rpc.
            if (sel_gun == 3) {

                if (timer1 > sel_time) {
                    if (Input.GetKeyDown(KeyCode.R) || gun3_bul1 == 0) {
                        if (reload < 1 && gun3_bul1 != 3 && gun3_bul2 > 0) {
                            if (gun3_r1 > gun3_bul2) {
                                gun3_bul1 += gun3_bul2;
                                gun3_r1 -= gun3_bul2;
                                gun3_bul2 = 0;
                            } else {
                                gun3_bul2 -= gun3_r1;
                                gun3_bul1 += gun3_r1;
                                gun3_r1 = 0;
                            }

                            reload = 92;
                        }
                    }
                    if (reload < 1) {
                        if (Input.GetButton("Fire1") && gun3_bul1 > 0 && active == 0 && Screen.lockCursor == true) {
                            shot_time++;
                            if (shot_time > 0 && shot_time < 1.1f) {
                                gun3_bul1--;
                                gun3_r1++;
                                hands_anm.Play("hand3_shot");
                                hands_anm["hand3_shot"].speed = 1.5f;
                                x2++;
                                if (x2 > 3) {
                                    x2 = 0;
                                }

                                if (x2 > 1) {
                                    anm2 = 5;
                                } else {
                                    anm2 = -1;
                                }

                                photonView.RPC("gun3_rpc", PhotonTargets.All);
                            }
                            if (shot_time > 50) {
                                shot_time = 0;
                            }
                        } else {
                            hands_anm.CrossFade("hand3_idle");
                            // Speed 0 holds the idle clip on its current frame.
                            hands_anm["hand3_idle"].speed = 0f;
                            x2++;
                            if (x2 > 3) {
                                x2 = 0;
                            }

                            if (x2 > 1) {
                                anm2 = 4;
                            } else {
                                anm2 = -1;
                            }

                        }
                    } else {
                        reload--;
                        // Reload sounds play when reload reaches 81 and 31.
                        if ((reload > 30 && reload < 32) || (reload > 80 && reload < 82)) {
                            hands.audio.clip = gun3_snd[1];
                            hands.audio.Play();
                        }
                        hands_anm.CrossFade("hand3_reload");
                    }

                } else {
                    timer1++;
                }

            }


            // Weapon 4 reuses the flash lookup and ammo rules with a full magazine of 30 and an
            // 80-tick reload. It fires on one tick in every 6 while held, and the flash shows only
            // on the shot tick.
            if (sel_gun == 4) {
                flash2 = GameObject.Find("gun2_flash");
                if (timer1 > sel_time) {
                    if (Input.GetKeyDown(KeyCode.R) || gun4_bul1 == 0) {
                        if (reload < 1 && gun4_bul1 != 30 && gun4_bul2 > 0) {
                            reload = 80;

                            if (gun4_r1 > gun4_bul2) {
                                gun4_bul1 += gun4_bul2;
                                gun4_r1 -= gun4_bul2;
                                gun4_bul2 = 0;
                            } else {
                                gun4_bul2 -= gun4_r1;
                                gun4_bul1 += gun4_r1;
                                gun4_r1 = 0;
                            }


                        }
                    }
                    if (reload < 1) {
                        if (Input.GetButton("Fire1") && gun4_bul1 > 0 && active == 0 && Screen.lockCursor == true) {
                            shot_time++;
                            if (shot_time > 0 && shot_time < 1.1f) {
                                gun4_bul1--;
                                gun4_r1++;
                                hands_anm.Play("hand4_shot");
                                hands_anm["hand4_shot"].speed = 10f;
                                x2++;
                                if (x2 > 3) {
                                    x2 = 0;
                                }

                                if (x2 > 1) {
                                    anm2 = 7;
                                } else {
                                    anm2 = -1;
                                }

                                photonView.RPC("gun4_rpc", PhotonTargets.All);
                                flash2.renderer.enabled = true;
                            } else {
                                flash2.renderer.enabled = false;
                            }
                            if (shot_time > 5) {
                                shot_time = 0;
                            }
                        } else {
                            flash2.renderer.enabled = false;
                            hands_anm.CrossFade("hand4_idle");
                            hands_anm["hand4_idle"].speed = 0.2f;
                            x2++;
                            if (x2 > 3) {
                                x2 = 0;
                            }

                            if (x2 > 1) {
                                anm2 = 6;
                            } else {
                                anm2 = -1;
                            }
                        }
                    } else {
                        flash2.renderer.enabled = false;
                        reload--;
                        // Reload sounds: gun4_snd[1] at 21 ticks left and gun4_snd[2] at 71.
                        if (reload > 20 && reload < 22) {
                            hands.audio.clip = gun4_snd[1];
                            hands.audio.Play();
                        }
                        if (reload > 70 && reload < 72) {
                            hands.audio.clip = gun4_snd[2];
                            hands.audio.Play();
                        }
                        hands_anm.CrossFade("hand4_reload");
                    }
                } else {
                    timer1++;
                }
            }

            // The lower body turns 45 degrees toward diagonal movement and 90 toward pure
            // strafing, and otherwise follows the mouse's horizontal movement times 20. Each turn
            // eases 10% per tick. Moving backward diagonally uses the opposite sign, so the body
            // faces away from the movement.
            if (active == 0 && Screen.lockCursor == true) {
                if (Input.GetAxis("Vertical") > 0 && Input.GetAxis("Horizontal") > 0) {
                    body.rotation = Quaternion.Slerp(body.rotation, Quaternion.Euler(0, this.transform.eulerAngles.y + 45, 0), 0.1f);
                } else if (Input.GetAxis("Vertical") > 0 && Input.GetAxis("Horizontal") < 0) {
                    body.rotation = Quaternion.Slerp(body.rotation, Quaternion.Euler(0, this.transform.eulerAngles.y - 45, 0), 0.1f);
                } else if (Input.GetAxis("Vertical") < 0 && Input.GetAxis("Horizontal") > 0) {
                    body.rotation = Quaternion.Slerp(body.rotation, Quaternion.Euler(0, this.transform.eulerAngles.y - 45, 0), 0.1f);
                } else if (Input.GetAxis("Vertical") < 0 && Input.GetAxis("Horizontal") < 0) {
                    body.rotation = Quaternion.Slerp(body.rotation, Quaternion.Euler(0, this.transform.eulerAngles.y + 45, 0), 0.1f);
                } else if (Input.GetAxis("Horizontal") > 0) {
                    body.rotation = Quaternion.Slerp(body.rotation, Quaternion.Euler(0, this.transform.eulerAngles.y + 90, 0), 0.1f);
                } else if (Input.GetAxis("Horizontal") < 0) {
                    body.rotation = Quaternion.Slerp(body.rotation, Quaternion.Euler(0, this.transform.eulerAngles.y - 90, 0), 0.1f);
                } else {
                    body.rotation = Quaternion.Slerp(body.rotation, Quaternion.Euler(0, this.transform.eulerAngles.y - Input.GetAxis("Mouse X") * 20, 0), 0.1f);
                }
            }

            CharacterController controller = GetComponent<CharacterController>();

            if (active == 0 && Screen.lockCursor == true) {
            // 0.01 is added to the speed, so e.g. rotation_speed 2 and mouse X of 1 move x by
            // 2.01. With revmouse the pitch factor becomes -rotation_speed + 0.01 (e.g. -1.99),
            // which inverts the vertical look; with mouselook set, pitch is not changed.
            x -= Input.GetAxis("Mouse X") * (rotation_speed + 0.01f);

          if (mouselook == false) {        
           if (revmouse == false) {               
               y -= Input.GetAxis("Mouse Y") * (rotation_speed + 0.01f);
           } else {
               y -= Input.GetAxis("Mouse Y") * (-rotation_speed + 0.01f);
           }   
          }       
            
            // The camera rotation combines the clamped pitch with the body's yaw, and the spine is
            // offset by x and y from a fixed base pose so the upper body follows the aim.
            y = Mathf.Clamp(y, -70, 70);
            rotation = Quaternion.Euler(y, this.transform.eulerAngles.y, 0);
            spine.rotation = Quaternion.Euler(-2.536072f, -75.08102f - x, -103.2557f - y);
            }
            // Applied every tick even while the menu is open, in which case x keeps its last
            // value.
            this.transform.rotation = Quaternion.Euler(0, -x, z1);

            Camera.main.transform.rotation = rotation;


            // Within 1 unit of an object tagged "up", vertical velocity is set to 8 before gravity
            // is applied, e.g. 8 - 50 × 0.02 = 7 with a 0.02 s step, so the player climbs.
            // Horizontal velocity is taken from input only while the game has input.
            GameObject[] ladders = GameObject.FindGameObjectsWithTag("up");
            foreach (GameObject ladder in ladders) {
                if (Vector3.Distance(ladder.transform.position, this.transform.position) < 1) {
                    if (active == 0 && Screen.lockCursor == true) {
                        dir_mov = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
                        dir_mov = transform.TransformDirection(dir_mov);
                        dir_mov *= speed;
                    }
                    dir_mov.y = 8;
                }
            }


            // On the ground, velocity is rebuilt from input each tick, or zeroed while the menu is
            // open or the cursor is free. In the air dir_mov keeps its previous horizontal part,
            // so there is no steering mid-jump.
            if (grounded) {

                if (jump_snd == 1) {
                    jump_snd = 0;
                    audio.clip = player_step[1];
                    audio.Play();
                }


                dir_mov = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
                dir_mov = transform.TransformDirection(dir_mov);

                if (active == 0 && Screen.lockCursor == true) {
                    dir_mov *= speed;
                } else {
                    dir_mov *= 0;
                }



                // A jump needs only active == 0, not a locked cursor, and it sets vertical speed
                // to jump_speed.
                if (Input.GetKey(KeyCode.Space) && active == 0) {

                    jump_snd = 1;
                    audio.clip = player_step[1];
                    audio.Play();

                    dir_mov.y = jump_speed;
                }
            }

            // Gravity is taken off every tick, including on the ground, where it leaves a small
            // downward speed (50 × 0.02 = 1 with a 0.02 s step) that keeps the controller pressed
            // to the floor and the Below flag set. A jump of 5 loses about 1 per tick and peaks
            // after about 5 ticks.
            dir_mov.y -= gravity * Time.deltaTime;

            // Move takes a displacement, so velocity is scaled by the step time; the collision
            // flags decide grounded for the next tick.
            CollisionFlags flags = controller.Move(dir_mov * Time.deltaTime);
            grounded = ((flags & CollisionFlags.Below) != 0);
    }

    /// <summary>
    /// Runs on every client. The copy that owns the view casts from the main camera and alone adds
    /// score, 1 to 9 per player hit since the integer Range excludes its upper bound. Other copies
    /// cast from their held weapon and only show effects. The effect is destroyed after 0.2 s, and
    /// the shot sound plays on every copy.
    /// </summary>
    [RPC]
    void gun1_rpc(PhotonMessageInfo info) {
        if (photonView.isMine == false) {
            Vector3 forward = hands.TransformDirection(Vector3.forward);
            RaycastHit hit;
            if (Physics.Raycast(hands.position, forward, out hit, 0.3f)) {
                hit_rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);


                if (hit.transform.tag == "Player") {
                    GameObject partical = (GameObject)Instantiate(hit_red, hit.point, hit_rotation);
                    Destroy(partical, 0.2f);
                } else {
                    GameObject partical = (GameObject)Instantiate(hit2, hit.point, hit_rotation);
                    Destroy(partical, 0.2f);
                }
            }
        } else {
            Vector3 forward2 = Camera.main.transform.TransformDirection(Vector3.forward);
            RaycastHit cam_hit;
            if (Physics.Raycast(Camera.main.transform.position, forward2, out cam_hit, 0.3f)) {
                hit_rotation = Quaternion.FromToRotation(Vector3.forward, cam_hit.normal);


                if (cam_hit.transform.tag == "Player") {
                    GameObject partical = (GameObject)Instantiate(hit_red, cam_hit.point, hit_rotation);
                    score += Random.Range(1, 10);
                    Destroy(partical, 0.2f);
                } else {
                    GameObject partical = (GameObject)Instantiate(hit2, cam_hit.point, hit_rotation);
                    Destroy(partical, 0.2f);
                }
            }
        }
        hands.audio.clip = gun1_snd[0];
        hands.audio.Play();
    }

    /// <summary>
    /// Same as gun1_rpc with a 30-unit ray and hit1 on surfaces; it also shows flash2_2, which the
    /// local copy's FixedUpdate hides again on its next tick.
    /// </summary>
    [RPC]
    void gun2_rpc(PhotonMessageInfo info) {
        if (photonView.isMine == false) {
            Vector3 forward = hands.TransformDirection(Vector3.forward);
            RaycastHit hit;
            if (Physics.Raycast(hands.position, forward, out hit, 30)) {
                hit_rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);


                if (hit.transform.tag == "Player") {
                    GameObject partical = (GameObject)Instantiate(hit_red, hit.point, hit_rotation);
                    Destroy(partical, 0.2f);
                } else {
                    GameObject partical = (GameObject)Instantiate(hit1, hit.point, hit_rotation);
                    Destroy(partical, 0.2f);
                }
            }
        } else {
            Vector3 forward2 = Camera.main.transform.TransformDirection(Vector3.forward);
            RaycastHit cam_hit;
            if (Physics.Raycast(Camera.main.transform.position, forward2, out cam_hit, 30)) {
                hit_rotation = Quaternion.FromToRotation(Vector3.forward, cam_hit.normal);


                if (cam_hit.transform.tag == "Player") {
                    GameObject partical = (GameObject)Instantiate(hit_red, cam_hit.point, hit_rotation);
                    score += Random.Range(1, 10);
                    Destroy(partical, 0.2f);
                } else {
                    GameObject partical = (GameObject)Instantiate(hit1, cam_hit.point, hit_rotation);
                    Destroy(partical, 0.2f);
                }
            }
        }
        hands.audio.clip = gun2_snd[0];
        hands.audio.Play();

        flash2_2.renderer.enabled = true;
    }

    /// <summary>
    /// Spawns bomb1 0.2 units behind the camera or held weapon along its local z axis and parents
    /// it to this player's transform; no ray is cast and no score is given here.
    /// </summary>
    [RPC]
    void gun3_rpc(PhotonMessageInfo info) {
        if (photonView.isMine == false) {
            GameObject partical = (GameObject)Instantiate(bomb1, hands.TransformPoint(0, 0, -0.2f), hands.rotation);
            partical.transform.parent = transform;
        } else {
            GameObject partical = (GameObject)Instantiate(bomb1, Camera.main.transform.TransformPoint(0, 0, -0.2f), Camera.main.transform.rotation);
            partical.transform.parent = transform;
        }
        hands.audio.clip = gun3_snd[0];
        hands.audio.Play();
    }


    /// <summary>
    /// Same as gun2_rpc except that a player hit earns the owner 10 to 99.
    /// </summary>
    [RPC]
    void gun4_rpc(PhotonMessageInfo info) {
        if (photonView.isMine == false) {
            Vector3 forward = hands.TransformDirection(Vector3.forward);
            RaycastHit hit;
            if (Physics.Raycast(hands.position, forward, out hit, 30)) {
                hit_rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);


                if (hit.transform.tag == "Player") {
                    GameObject partical = (GameObject)Instantiate(hit_red, hit.point, hit_rotation);
                    Destroy(partical, 0.2f);
                } else {
                    GameObject partical = (GameObject)Instantiate(hit1, hit.point, hit_rotation);
                    Destroy(partical, 0.2f);
                }
            }
        } else {
            Vector3 forward2 = Camera.main.transform.TransformDirection(Vector3.forward);
            RaycastHit cam_hit;
            if (Physics.Raycast(Camera.main.transform.position, forward2, out cam_hit, 30)) {
                hit_rotation = Quaternion.FromToRotation(Vector3.forward, cam_hit.normal);


                if (cam_hit.transform.tag == "Player") {
                    GameObject partical = (GameObject)Instantiate(hit_red, cam_hit.point, hit_rotation);
                    score += Random.Range(10, 100);
                    Destroy(partical, 0.2f);
                } else {
                    GameObject partical = (GameObject)Instantiate(hit1, cam_hit.point, hit_rotation);
                    Destroy(partical, 0.2f);
                }
            }
        }
        hands.audio.clip = gun4_snd[0];
        hands.audio.Play();
    }

    /// <summary>
    /// Each client plays the step only if its own copy has active 0 and its cursor is locked. On
    /// remote copies active stays at its default 0 because OnGUI returns before updating it.
    /// </summary>
    [RPC]
    void player_steps(int step, PhotonMessageInfo info) {
        if (active == 0 && Screen.lockCursor == true) {
            if (step == 1) {
                audio.clip = player_step[0];
                audio.Play();
            } else if (step == 2) {
                audio.clip = player_step[1];
                audio.Play();
            }
        }
    }

    /// <summary>
    /// Sends create_die to all clients on every tick health is 0. Health is restored and the player
    /// moved only once respawn is already 1, that is after create_die has run on this copy. The
    /// spawn index runs from 0 to points.Length - 1 because the integer Range excludes its upper
    /// bound.
    /// </summary>
    void player_die() {
        photonView.RPC("create_die", PhotonTargets.All);

        if (respawn == 1) {
            health = 100;
            respawn = 0;
            GameObject[] points = GameObject.FindGameObjectsWithTag("point");
            spawn_point = Random.Range(0, points.Length);
            transform.position = points[spawn_point].transform.position;
        }

        if (isRemotePlayer == true) return;
            die++;
    }

    /// <summary>
    /// Shared by all the RPC handlers, written just before each effect is spawned.
    /// </summary>
    private Quaternion hit_rotation;
    private int spawn_point;
    private int respawn = 0;

    /// <summary>
    /// Each copy spawns die_object at this player's current position and marks the player for
    /// respawn on its next player_die call.
    /// </summary>
    [RPC]
    void create_die(PhotonMessageInfo info) {
        Instantiate(die_object, this.transform.position, this.transform.rotation);
        respawn = 1;
    }

    /// <summary>
    /// Only the local copy takes damage here: entering a trigger tagged "hit_red" takes 2 to 9
    /// health.
    /// </summary>
    void OnTriggerEnter(Collider other) {

        if (isRemotePlayer == true) return;

        if (other.gameObject.tag == "hit_red") {
            health -= Random.Range(2, 10);
        }

    }
}
