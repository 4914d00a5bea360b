/*
 * Creates, lists, joins and leaves rooms through the menu, with other-room and other-player adding
 * what other clients would. It then checks the room, the loaded level, the players present and the
 * menu text shown. The level choice becomes a suffix on the room name: Half Life gives *1 and
 * level 2, Dust2 gives *2 and level 3.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests : Game {
	static Player[] Players() { return Object.FindObjectsOfType(typeof(Player)).Cast<Player>().ToArray(); }

	static void Create(string maxPlayers, string name, string start) {
		// Controls 10 and 11 are the max players and room name fields; two frames let the level
		// load and the player arrive.
		Run("click Create Server", "set 10 " + maxPlayers, "set 11 " + name, "click " + start, "frames 2");
	}

	[Fact]
	public void CreateServerMakesTheRoomAndThePlayerArrives() {
		Create("4", "Lambda", "Start Half Life");
		Assert.Equal("Lambda*1", PhotonNetwork.room.name);
		Assert.Equal(4, PhotonNetwork.room.maxPlayers);
		Assert.Equal(2, Application.loadedLevel);
		Player player = Players().Single();
		Assert.True(player.photonView.isMine);
		Assert.False(player.text3.renderer.enabled);
		Assert.Contains(GameObject.FindGameObjectsWithTag("point"), p => Vector3.Distance(p.transform.position, player.transform.position) < 0.01f);
		Assert.Same(player.transform, Camera.main.transform.parent);
		Assert.True(Shows("Gun(2) - 100$"));
	}

	[Fact]
	public void StartDust2LoadsLevel3() {
		Create("4", "Lambda", "Start Dust2");
		Assert.Equal("Lambda*2", PhotonNetwork.room.name);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MaxPlayersTakesNumbersFrom2To20() {
		// A non-number leaves the default 5, and 50 is cut to 20 by the next frame; a max of 1 is
		// raised to 2 when the room is made.
		Run("click Create Server", "set 10 abc");
		Assert.Equal("5", GUI.last[10].text);
		Run("set 10 50", "frames 1");
		Assert.Equal("20", GUI.last[10].text);
		Create("1", "Lambda", "Start Half Life");
		Assert.Equal(2, PhotonNetwork.room.maxPlayers);
	}

	[Fact]
	public void ATakenNameMakesNoRoom() {
		// Lambda with Half Life becomes Lambda*1, a name already taken, so no room is made and the
		// Cansel button stays shown.
		Run("other-room Lambda*1 4 1");
		Create("4", "Lambda", "Start Half Life");
		Assert.Null(PhotonNetwork.room);
		Assert.True(Shows("Cansel"));
		Assert.Empty(Players());
	}

	[Fact]
	public void FindServerListsRoomsAndJoins() {
		Run("click Find Server");
		Assert.True(Shows("No Games ..."));
		Run("other-room Xen*1 8 3", "other-room Office*2 6 1", "frames 1");
		string[] texts = GUI.last.Select(c => c.text).ToArray();
		// From index 11, each listed room takes four controls: name without its suffix,
		// players/max, the map the suffix stands for, and JOIN.
		Assert.Equal(new[] { "Xen", "3/8", "Half-Life", "JOIN", "Office", "1/6", "Dust 2", "JOIN" }, texts.Skip(11).Take(8));
		Run("click JOIN", "frames 2");
		Assert.Equal(2, Application.loadedLevel);
		// Joining raises Xen's count from 3 to 4.
		Assert.Equal("Xen*1 4/8", PhotonNetwork.room.ToString());
		Assert.True(Players().Single().photonView.isMine);
	}

	[Fact]
	public void AFullRoomKeepsLoaddingUpAndCanselGoesBack() {
		// At 2 of 2 the join is refused, yet level 3 loads and keeps showing Loadding... until
		// Cansel returns to level 1 disconnected.
		Run("other-room Full*2 2 2", "click Find Server", "click JOIN", "frames 2");
		Assert.Null(PhotonNetwork.room);
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Shows("Loadding..."));
		Run("click Cansel");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(PhotonNetwork.connected);
		Run("frames 1");
		// Reconnecting happens on the next frame, not during the click.
		Assert.True(PhotonNetwork.connected);
	}

	[Fact]
	public void RestConectionAndRefreashReconnect() {
		Run("click Find Server", "click Rest Conection");
		Assert.False(PhotonNetwork.connected);
		Run("frames 1");
		Assert.True(PhotonNetwork.connected);
		Run("frames 100");
		PhotonNetwork.Disconnect();
		// Refreash reconnects at once, with no frame run.
		Run("click Refreash");
		Assert.True(PhotonNetwork.connected);
	}

	[Fact]
	public void GameMenuBlursResumesAndDisconnects() {
		Run("click Options", "click Player", "set 17 0", "set 19 2", "set CrossHair Transparent true");
		Create("4", "Lambda", "Start Half Life");
		Assert.Equal(Color.red, Players().Single().materials[0].color);
		Run("key B", "frames 1");
		Assert.True(Screen.lockCursor);
		Assert.Equal(new Color(0, 0, 1, 0.5f), GameObject.Find("crosshair").guiTexture.color);
		Run("key Escape", "frames 1");
		Assert.True(Camera.main.GetComponent<BlurEffect>().enabled && Camera.main.GetComponent<SepiaToneEffect>().enabled);
		Assert.False(GameObject.Find("crosshair").guiTexture.enabled);
		Run("click Resume", "frames 1");
		Assert.False(Camera.main.GetComponent<BlurEffect>().enabled || Camera.main.GetComponent<SepiaToneEffect>().enabled);
		Run("key B", "frames 1");
		Assert.False(Screen.lockCursor);
		// Leaving drops the room's count to 0, which removes it from the list, so GetRoomList is
		// empty.
		Run("key Escape", "click Disconnect");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(PhotonNetwork.GetRoomList());
		Assert.Empty(Players());
		Assert.True(Menu.transparent);
		Run("frames 1");
		Assert.True(PhotonNetwork.connected);
	}

	[Fact]
	public void AnotherClientsPlayerArrivesRemote() {
		Create("4", "Lambda", "Start Half Life");
		// With no coordinates the player is placed 2 ahead of ours, and the room's count goes from
		// 1 to 2.
		Run("other-player Barney", "frames 1");
		Player other = Players().Single(p => !p.photonView.isMine);
		Assert.Equal("Barney", other.name);
		Assert.Equal("Lambda*1 2/4", PhotonNetwork.room.ToString());
	}
}
