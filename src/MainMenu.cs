/*
 * Drives the game's menus and the networking around them from one object that survives level
 * loads. Awake names the player and connects to Photon. The main menu and its pop-up windows
 * (server list, create, options, loading) create or join a room and load the matching level.
 * OnJoinedRoom then spawns the local player and attaches the camera. Update and OnGUI keep cursor,
 * audio, crosshair and quality settings in step with the option fields, which effect_camera also
 * reads to switch image effects.
 */
using UnityEngine;
public class MainMenu: Photon.MonoBehaviour {
	public	GUISkin[] halflife;
	public	Texture[] tex;
	public	GUITexture background;
	public	bool sound=true;
	public	bool mousic=true;
	public	bool effects=true;
	public	bool shadows=true;
	public	bool revmouse;
	public	bool mouselook;
	public	bool fullscreen;
	public	bool quality;
	public	float mousespeed;
	private	bool usepassword=true;
	public	float sndvolume=50;
	public	string[] quality1;
	public	string[] quality11;
	public	string[] color1;
	public	string[] color2;
	private	int qmode=3;
	private int qmode1=3;
	public	bool transparent;
	private int qx1;
	private int qx11;
	private int cmode=3;
	private int cmode2=2;
	[HideInInspector]public	int qx2=1;
	public	int qx3=3;
	private GUI.WindowFunction window0;
	private GUI.WindowFunction window1;
	private GUI.WindowFunction window2;
	private GUI.WindowFunction window3;
	private Rect windowRect	= new Rect(100, 100, 600, 350);
	private Rect windowRect2	= new Rect(100, 100, 300, 400);
	private Rect windowRect3 = new Rect (100, 100, 500, 300);
	private Rect windowRect4	= new Rect(Screen.width/2-150, Screen.height/2-50, 300, 100);
	public	bool connected;
	private bool reconnect;
	private int reconnect_time;
	public	Color chcolor;
	/// <summary>
	/// Visibility flags for the pop-up windows, set to 1 by a menu button and back to 0 by the
	/// window's close button: index 0 is the server list, 1 is create, 2 is options.
	/// </summary>
	private	int[] showwin;
	/// <summary>
	/// Only index 0 is used; it holds the selected options tab, 0 mouse, 1 audio, 2 video, 3
	/// player.
	/// </summary>
	private	int[] showopt;
	private	string password=string.Empty;
	private	Vector2 scrollPos = Vector2.zero;
	private	float thisAngle=-150;
	private	float thisAngle2=-150; 
	private int maxplayers=5;
	private	string server_name=string.Empty;
	/// <summary>
	/// 1 while the in-game pause menu is open. effect_camera reads it to turn blur and sepia on.
	/// </summary>
	public	int game_menu=0;
	/// <summary>
	/// Cursor state in a game level: 1 frees and shows the cursor, 0 locks and hides it.
	/// </summary>
	public  int chat=0;
	private int level_started=0;
	void Start ()  {
		server_name="game -"+Random.Range(0,1000);
		window0 = find_server;
		window1 = create_server;
		window2 = options;
		window3 = connecting;
		showwin=new int[5];
		showopt=new int[5];
	}
	void Awake(){
		// Keeps this menu, and its room and option state, alive across level loads. This is why
		// OnGUI and Update branch on the loaded level rather than living in one scene.
		DontDestroyOnLoad(gameObject);
		// Uses the saved name from PlayerPrefs if one exists. Otherwise it uses "Guest" plus a
		// random number from 1 to 9998.
		PhotonNetwork.playerName =PlayerPrefs.GetString("playerName","Guest"+Random.Range(1,9999)); 
		if (!PhotonNetwork.connected) 
			PhotonNetwork.ConnectUsingSettings("v1.0"); 
	}
	void OnJoinedRoom(){
		// Clearing connected hides the loading window and lets Update manage the cursor again.
		connected=false;
		GameObject[] points=GameObject.FindGameObjectsWithTag("point");
		// Spawns at the position of a randomly chosen object tagged "point", so the level needs at
		// least one.
		GameObject player=PhotonNetwork.Instantiate("Player",points[Random.Range(0,points.Length)].transform.position,Quaternion.identity,0);
		Player pl=player.GetComponent<Player>();
		pl.SetIsRemotePlayer(false);
		// Parenting the main camera to the spawned player makes it follow that player, offset by
		// the player's cam_pos.
		Camera.main.transform.parent=player.transform;
		Camera.main.transform.localPosition=pl.cam_pos;
	}
	void Update(){
		if(Input.GetKeyDown(KeyCode.F)){
			Screen.fullScreen=true;
		}
		// Level index 1 always gets a free, visible cursor.
		if(Application.loadedLevel==1){
			Screen.showCursor=true;
			Screen.lockCursor=false;
		}else{
			if(game_menu==0 && connected==false){
				// On the first frame in a game level, chat goes from 0 to 1, so the cursor starts
				// free.
				if(  level_started==0){
					level_started=1;
					chat++;
				}
				if(Input.GetKeyDown(KeyCode.B)){
					chat++;
				}
				if(chat==0){
					Screen.lockCursor=true;
					Screen.showCursor=false;
				}
				if(chat==1){
					Screen.lockCursor=false;
					Screen.showCursor=true;
				}
				// The wrap to 0 comes after the checks above. Pressing B with chat at 1 makes it
				// 2, leaves the cursor unchanged for that frame, and the cursor locks on the next
				// frame.
				if(chat>1){
					chat=0;
				}
			}else{
				Screen.showCursor=true;
			}
		}
	}
	void OnGUI(){
		if(mousic==true){
			if(audio.isPlaying==false){
				audio.Play();
				audio.volume=0.8f;
			}
		}else{
			audio.Stop();
			audio.volume=0.0f;
		}
		// While reconnect is set, each OnGUI call asks for a connection again and counts
		// reconnect_time down. Unity can make several OnGUI calls per frame. The buttons that
		// disconnect set the count to 100.
		if(reconnect==true){
			PhotonNetwork.ConnectUsingSettings("v1.0"); 
			reconnect_time--;
			if(reconnect_time<1){
				reconnect_time=0;
				reconnect=false;
			}
		}
		if(GameObject.Find("crosshair")){
			GameObject crosshair=GameObject.Find("crosshair");
			if(game_menu==1){
				crosshair.guiTexture.enabled=false;
			}else{
				crosshair.guiTexture.enabled=true;
			}
			// The colour is applied before chcolor is recomputed from qx3, so a new cursor-colour
			// choice shows on the next OnGUI call.
			crosshair.guiTexture.color=chcolor;
			// qx3 codes match the option grids: 2 red, 3 green, 4 blue, 5 yellow. Any other value
			// keeps the previous colour.
			if(qx3==2){
				chcolor=Color.red;}
			if(qx3==3){
				chcolor=Color.green;}
			if(qx3==4){
				chcolor=Color.blue;}
			if(qx3==5){
				chcolor=Color.yellow;}
			if(transparent==true){
				chcolor.a=0.5f;
			}else{
				chcolor.a=1;
			}
		}
		if(sound==true){
			// sndvolume runs from 0 to 100 and maps to a listener volume from 0 to 1. For example,
			// 50 gives 0.5.
			AudioListener.volume=sndvolume/100;
		}else{
			AudioListener.volume=0;
		}
		if(connected==true){
			// While a room is being created or joined, the loading window is drawn on top of any
			// menu.
			GUI.skin=halflife[6];
			windowRect4 = GUI.Window (1, windowRect4, window3,"     Loadding...");
		}
		GUI.skin=halflife[0];
		if(Application.loadedLevelName=="MainMenu"){	
			background.gameObject.active=true;
			// A pixel inset starting at minus half the screen size, and as large as the screen,
			// stretches the background over the whole view.
			background.guiTexture.pixelInset= new Rect (-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
			if(quality==true){
				AudioSettings.speakerMode=AudioSpeakerMode.Stereo;
			}else{
				AudioSettings.speakerMode=AudioSpeakerMode.Mono;
			}
			GUI.BeginGroup(new Rect(10,350,Screen.width,Screen.height));
			GUI.Label(new Rect(0,Screen.height-600,300,50),"Main Menu");
			if(GUI.Button(new Rect(0,Screen.height-515,120,25),"Find Server")){
				showwin[0]=1;
			}
			if(showwin[0]==1){
				windowRect = GUI.Window (0, windowRect, window0,"     Servers");
			}
			if(GUI.Button(new Rect(0,Screen.height-490,120,25),"Create Server")){
				showwin[1]=1;
			}
			if(showwin[1]==1){
				windowRect2 = GUI.Window (1, windowRect2, window1,"     Create");
			}
			if(GUI.Button(new Rect(0,Screen.height-455,120,25),"Options")){
				showwin[2]=1;
			}
			if(showwin[2]==1){
				windowRect3 = GUI.Window (2, windowRect3, window2,"     Options");
			}
			if(GUI.Button(new Rect(0,Screen.height-430,120,25),"Crited")){
				Application.OpenURL("http://studio.example/");
			}
			GUI.skin=halflife[1];
			if(GUI.Button(new Rect(0,Screen.height-380,200,25),"H A L F - L I F E")){
			}
			GUI.EndGroup();
		}else{
			if(connected==false){
				// Outside the main menu scene, Escape opens the pause menu. Only its Resume or
				// Disconnect button closes it again.
				if(Input.GetKeyDown(KeyCode.Escape)){
					game_menu=1;
				}
				
				if(game_menu==1){
					if(Application.loadedLevelName=="MainMenu"){
				GUI.BeginGroup(new Rect(10,350,Screen.width,Screen.height));
				GUI.Label(new Rect(0,Screen.height-600,300,50),"Main Menu");
				if(GUI.Button(new Rect(0,Screen.height-505,120,25),"Find Server")){
					showwin[0]=1;
				}
				if(showwin[0]==1){
					windowRect = GUI.Window (0, windowRect, window0,"     Servers");
				}
				if(GUI.Button(new Rect(0,Screen.height-480,120,25),"Create Server")){
					showwin[1]=1;
				}
				if(showwin[1]==1){
					windowRect2 = GUI.Window (1, windowRect2, window1,"     Create");
				}
				if(GUI.Button(new Rect(0,Screen.height-445,120,25),"Options")){
					showwin[2]=1;
				}
				if(showwin[2]==1){
					windowRect3 = GUI.Window (2, windowRect3, window2,"     Options");
				}
				if(GUI.Button(new Rect(0,Screen.height-420,120,25),"Crited")){
				}
				GUI.skin=halflife[1];
				GUI.EndGroup();
					}else{
						GUI.BeginGroup(new Rect(10,350,Screen.width,Screen.height));
						GUI.Label(new Rect(0,Screen.height-600,300,50),"Game Menu");
						if(GUI.Button(new Rect(0,Screen.height-505,120,25),"Disconnect")){
							// Tears the session down: leave the room, reset the cursor and chat
							// state, drop the connection, and schedule 100 reconnect attempts. It
							// then returns to the MainMenu scene.
							PhotonNetwork.LeaveRoom();
							Application.LoadLevel(1);
							connected=false;
							level_started=0;
							chat=0;
							PhotonNetwork.Disconnect();
							reconnect_time=100;
							reconnect=true;
							game_menu=0;
							Application.LoadLevel("MainMenu");
						}

						if(GUI.Button(new Rect(0,Screen.height-480,120,25),"Resume")){
							// Resetting game_menu hides this menu and shows the crosshair again.
							// It also makes effect_camera turn blur and sepia off.
							game_menu=0;
						}
						if(GUI.Button(new Rect(0,Screen.height-445,120,25),"Options")){
							showwin[2]=1;
						}
						if(showwin[2]==1){
							windowRect3 = GUI.Window (2, windowRect3, window2,"     Options");
						}
						if(GUI.Button(new Rect(0,Screen.height-420,120,25),"Crited")){
						}
						GUI.skin=halflife[1];
						GUI.EndGroup();
					}
				}
			}
			background.gameObject.active=false;
		}


	}
	void find_server(int windowID){
		GUI.Label(new Rect(5,0,50,50),tex[0]);
		if(GUI.Button(new Rect(570,0,120,25),tex[1])){
			showwin[0]=0;
		}
		GUI.skin=halflife[2];
		GUILayout.Space(10);
		GUILayout.Label("Room Listing:");
		GUILayout.Space(15);
		GUI.Box(new Rect(20,60,550,250),string.Empty);
		GUI.skin=halflife[0];
		GUI.skin=halflife[4];
		if(GUI.Button(new Rect(20,62,280,17),"Servers")){
		}
		if(GUI.Button(new Rect(300,62,70,17),"Players")){
		}
		if(GUI.Button(new Rect(370,62,120,17),"Maps")){
		}
		if(GUI.Button(new Rect(490,62,80,17),string.Empty)){
		}
		GUI.skin=halflife[2];
		// With no rooms listed, a spinner is drawn instead. thisAngle grows by 2 per call and
		// rotates tex[4] around a pivot inside its group. The saved matrix is restored so later
		// drawing is not rotated.
		if(PhotonNetwork.GetRoomList().Length==0){
			GUILayout.Label("No Games ...");
			thisAngle += 2;
			GUI.BeginGroup(new Rect(240,140,200,200));
			Matrix4x4 saved = GUI.matrix;         
			Vector2 pivot = new Vector2 ((60),(60));      
			GUIUtility.RotateAroundPivot (thisAngle,pivot);	
			Rect rect=new Rect(16, 16, 88, 88);		
			GUI.DrawTexture(rect, tex[4]);
			GUI.matrix = saved;
			GUI.EndGroup();
		}else{
			scrollPos = GUILayout.BeginScrollView(scrollPos, GUILayout.Width(555),GUILayout.Height(245));
			foreach(RoomInfo game in PhotonNetwork.GetRoomList()){
				GUILayout.BeginHorizontal();
				GUILayout.Space(10);
				// Room names carry a two-character suffix, "*1" or "*2", added by create_server.
				// The list hides it: "game -42*1" shows as "game -42".
				GUILayout.TextField(game.name.Remove(game.name.Length-2,2),GUILayout.Width(280),GUILayout.Height(20));
				GUILayout.TextField(""+game.playerCount+"/"+game.maxPlayers,GUILayout.Width(60),GUILayout.Height(20));
				// The last character of the name picks the map. "1" is shown as the first map and
				// joins level 2. "2" joins level 3.
				if(game.name.Remove(0,game.name.Length-1)=="1"){
					GUILayout.TextField("Half-Life",GUILayout.Width(120),GUILayout.Height(20));
				}
				if(game.name.Remove(0,game.name.Length-1)=="2"){
					GUILayout.TextField("Dust 2",GUILayout.Width(120),GUILayout.Height(20));
				}
				if ( GUILayout.Button("JOIN",GUILayout.Width(80),GUILayout.Height(20))){ 
					if(game.name.Remove(0,game.name.Length-1) == "1"){
						Application.LoadLevel(2);
					}else if(game.name.Remove(0,game.name.Length-1) == "2"){
						Application.LoadLevel(3);
					}

					PhotonNetwork.JoinRoom(game.name); 
					// Setting connected shows the loading window until OnJoinedRoom clears it.
					connected=true;  
				}
				GUILayout.EndHorizontal();
			}
			GUILayout.EndScrollView();
		}
		// Reconnects only when there is no current connection.
		if(GUI.Button(new Rect(370,320,75,25),"Refreash ") && !PhotonNetwork.connected){
			PhotonNetwork.ConnectUsingSettings("v1.0"); 
		}
		if(GUI.Button(new Rect(450,320,120,25),"Rest Conection")){
			PhotonNetwork.Disconnect();
			reconnect_time=100;
			reconnect=true;
		}
		GUI.DragWindow (new Rect (0,0, 10000, 10000));
	}
	void connecting(int windowID){
		GUI.skin=halflife[6];
		GUI.Label(new Rect(5,0,50,50),tex[0]);
		GUI.Box(new Rect(10,40,280,20),string.Empty);
		if(GUI.Button(new Rect(210,70,80,25),"Cansel")){
			// Cancel goes back to level 1 and schedules the same reconnect countdown as the other
			// disconnect paths.
			Application.LoadLevel(1);
			connected=false;
			PhotonNetwork.Disconnect();
			reconnect_time=100;
			reconnect=true;
		}
		// The four dots start 20 units apart and move 200 units per second. Mathf.Repeat wraps
		// them over 260 units, offset by 10 to stay inside the box. At fixedTime 1, the first dot
		// is at Repeat(220,260)+10 = 230.
		GUI.Label(new Rect(Mathf.Repeat(20+Time.fixedTime *200, 260) +10 , 40, 50, 20), tex[7]);
		GUI.Label(new Rect(Mathf.Repeat(40+Time.fixedTime *200, 260) +10 , 40, 50, 20), tex[7]);
		GUI.Label(new Rect(Mathf.Repeat(60+Time.fixedTime *200, 260) +10 , 40, 50, 20), tex[7]);
		GUI.Label(new Rect(Mathf.Repeat(80+Time.fixedTime *200, 260) +10 , 40, 50, 20), tex[7]);
	}
	void create_server(int windowID){
		GUI.Label(new Rect(5,0,50,50),tex[0]);
		if(GUI.Button(new Rect(270,0,120,25),tex[1])){
			showwin[1]=0;
		}
		GUI.skin=halflife[1];
		GUI.Label(new Rect(10,50,200,50),"Max Players:");
		GUI.Label(new Rect(10,100,200,50),"Server Name:");
		GUI.Label(new Rect(10,150,200,50),"Player Name:");
		GUI.Label(new Rect(10,270,200,50),"Select Map:");
		GUI.skin=halflife[3];
		// The clamp runs before the field is read. A typed value outside 1–20 is stored for one
		// call and clamped on the next: typing 50 shows 20 afterwards. Text that is not a number
		// leaves maxplayers unchanged.
		maxplayers=Mathf.Clamp(maxplayers,1,20);
		int parsedplayers;
		if(int.TryParse( GUI.TextField (new Rect(100,50,50,20), ""+ maxplayers,10), out parsedplayers)){
			maxplayers=parsedplayers;
		}
		// Both name fields accept at most 10 characters.
		server_name = GUI.TextField (new Rect(100,100,150,20), server_name,10);
		PhotonNetwork.playerName = GUI.TextField (new Rect(100,150,200,20), PhotonNetwork.playerName,10);
		GUI.skin=halflife[5];
		if(GUI.Button(new Rect(110,250,120,25),"Start Half Life")){
			// A room always gets at least 2 slots.
			if(maxplayers<=1){
				maxplayers=2;
			}
			if(server_name==string.Empty){
				server_name="game -"+Random.Range(0,1000);
			}
			// The suffix encodes the map for find_server. The map 2 button below uses "*2" and
			// loads level 3.
			server_name=server_name+"*1";
			PhotonNetwork.CreateRoom(server_name,true,true,maxplayers);
			connected=true;
			Application.LoadLevel(2);
		}
		if(GUI.Button(new Rect(110,300,120,25),"Start Dust2")){
			if(maxplayers<=1){
				maxplayers=2;
			}
			if(server_name==string.Empty){
				server_name="game -"+Random.Range(0,1000);
			}
			server_name=server_name+"*2";
			PhotonNetwork.CreateRoom(server_name,true,true,maxplayers);
			connected=true;
			Application.LoadLevel(3);
		}
		GUI.DragWindow (new Rect (0,0, 10000, 10000));
	}
	void options(int windowID){
		GUI.Label(new Rect(5,0,50,50),tex[0]);
		if(GUI.Button(new Rect(470,0,120,25),tex[1])){
			showwin[2]=0;
		}
		GUI.skin=halflife[3];
		GUI.Box(new Rect(20,70,460,210),string.Empty);
		if(GUI.Button(new Rect(30,40,70,25),"Mouse")){
			showopt[0]=0;
		}
		if(GUI.Button(new Rect(100,40,70,25),"Audio")){
			showopt[0]=1;
		}
		if(GUI.Button(new Rect(170,40,70,25),"Video")){
			showopt[0]=2;
		}if(GUI.Button(new Rect(240,40,70,25),"Player")){
			showopt[0]=3;
		}
		if(showopt[0]==0){
		GUI.skin=halflife[1];
			GUI.Label(new Rect(350,40,200,50),"Mouse Option");
			GUI.Label(new Rect(47,175,200,50),"Mouse Speed");
			GUI.Label(new Rect(40,230,200,50),"0.0");
			GUI.Label(new Rect(335,230,200,50),"20.0");
		GUI.skin=halflife[3];

			revmouse=GUI.Toggle(new Rect(50,100,150,30),revmouse," Revers mouse");
			mouselook=GUI.Toggle(new Rect(50,130,150,30),mouselook," Mouse lock");
			mousespeed=GUI.HorizontalSlider (new Rect(50,200,296,30),mousespeed,0,20);
			// Only shows the value; edits typed here are not read back.
			GUI.TextField (new Rect(360,195,60,20),""+mousespeed,25);
			GUI.Label(new Rect(46,215,350,50),"|          |          |          |          |          |          |          |          |          |          |          |          |          |");
		}
		if(showopt[0]==1){
			GUI.skin=halflife[1];
			GUI.Label(new Rect(350,40,200,50),"Audio Option");
			GUI.Label(new Rect(47,195,200,50),"Sound Volume");
			GUI.Label(new Rect(40,250,200,50),"0.0");
			GUI.Label(new Rect(335,250,200,50),"100.0");
			GUI.skin=halflife[3];
			sound=GUI.Toggle(new Rect(50,100,150,30),sound," Play sound");
			mousic=GUI.Toggle(new Rect(50,130,150,30),mousic," Play music");
			quality=GUI.Toggle(new Rect(50,160,150,30),quality," High Quality");
			sndvolume=GUI.HorizontalSlider (new Rect(50,220,296,30),sndvolume,0,100);
			GUI.TextField (new Rect(360,215,60,20),""+sndvolume,25);
			GUI.Label(new Rect(46,235,350,50),"|          |          |          |          |          |          |          |          |          |          |          |          |          |");
		}
		if(showopt[0]==2){
			GUI.skin=halflife[1];
			GUI.Label(new Rect(350,40,200,50),"Video Option");
			GUI.Label(new Rect(50,200,200,50),"Video Quality :");
			GUI.skin=halflife[3];
			// Grid indices 0–2 are stored as qmode 2–4, so the default qmode of 3 selects the
			// middle entry. The result is applied to QualitySettings on every draw of this tab.
			int value = GUI.SelectionGrid(new Rect(150,195,200,30), qmode-2, quality1, 3);
			qmode=value+2;
			qx1=qmode;
			if(qx1==2){
				QualitySettings.currentLevel=QualityLevel.Fastest;
			}
			if(qx1==3){
				QualitySettings.currentLevel=QualityLevel.Good;
			}
			if(qx1==4){
				QualitySettings.currentLevel=QualityLevel.Fantastic;
			}
			effects=GUI.Toggle(new Rect(50,100,150,30),effects," Effects");
			shadows=GUI.Toggle(new Rect(250,100,150,30),shadows," Shadows");
			if(shadows==true){
				// The shadows toggle switches shadow distance between 100 and 0.
				QualitySettings.shadowDistance=100;
			}else{
				QualitySettings.shadowDistance=0;
			}

		}if(showopt[0]==3){
			GUI.skin=halflife[1];
			GUI.Label(new Rect(350,40,200,50),"Players Option");
			GUI.Label(new Rect(50,100,200,50),"Players Name:");
			GUI.Label(new Rect(50,150,200,50),"Players Color:");
			GUI.Label(new Rect(50,200,200,50),"Cursor Color:");
			GUI.skin=halflife[3];
			PhotonNetwork.playerName = GUI.TextField (new Rect(150,100,200,20), PhotonNetwork.playerName,10);

			// Colour grids store their index plus 2, matching the codes 2–5 used for red, green,
			// blue and yellow. qx2 only tints the preview image here.
			int color_value = GUI.SelectionGrid(new Rect(150,145,250,30), cmode-2, color1, 4);
			cmode=color_value+2;
			qx2=cmode;
			if(qx2==2){
				GUI.color=Color.red;}
			if(qx2==3){
				GUI.color=Color.green;}
			if(qx2==4){
				GUI.color=Color.blue;}
			if(qx2==5){
				GUI.color=Color.yellow;}
						GUI.Label(new Rect(425,145,250,30), tex[5]);
				// GUI.color is reset so the tint does not carry over to later controls.
				GUI.color=Color.white;
			int cursor_value = GUI.SelectionGrid(new Rect(150,200,250,30), cmode2-2, color2, 4);
			cmode2=cursor_value+2;
			// qx3 keeps its field value until this tab is first drawn. From then on it follows
			// cmode2, whose default of 2 selects red.
			qx3=cmode2;


			if(qx3==2){
				GUI.color=Color.red;}
			if(qx3==3){
				GUI.color=Color.green;}
			if(qx3==4){
				GUI.color=Color.blue;}
			if(qx3==5){
				GUI.color=Color.yellow;}
				GUI.Label(new Rect(425,200,250,30), tex[6]);
			GUI.skin=halflife[3];
				GUI.color=Color.white;
			transparent=GUI.Toggle(new Rect(50,240,150,30),transparent,"CrossHair Transparent");
		}
		GUI.DragWindow (new Rect (0,0, 10000, 10000));
	}
}
