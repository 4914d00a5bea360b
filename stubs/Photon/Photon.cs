// Stand-in for Photon Unity Networking 1.x and the Photon service (not their code): one in-process service with
// one local client; rooms, joining, networked instantiation and RPCs run here, in this process.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Photon {
	public class MonoBehaviour : UnityEngine.MonoBehaviour {
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public enum PhotonTargets { All }

public class PhotonMessageInfo { }

public class RoomInfo {
	public string name;
	public int playerCount, maxPlayers;
	internal bool visible, open;
	public override string ToString() { return name + " " + playerCount + "/" + maxPlayers; }
}

public class PhotonView : Photon.MonoBehaviour {
	public bool isMine;

	// Runs the [RPC] method on this view's GameObject now: no other client runs in this process.
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) {
		foreach (UnityEngine.MonoBehaviour b in gameObject.components.OfType<UnityEngine.MonoBehaviour>().ToList()) {
			MethodInfo method = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.IsDefined(typeof(RPC), false))
				Engine.Send(b, methodName, parameters.Concat(new object[] { new PhotonMessageInfo() }).ToArray());
		}
	}
}

public static class PhotonNetwork {
	public static string playerName;
	public static bool connected;
	public static RoomInfo room;
	public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	static List<RoomInfo> rooms = new List<RoomInfo>();
	static bool joinedDue;

	internal static void Reset() {
		playerName = null;
		connected = joinedDue = false;
		room = null;
		prefabs.Clear();
		rooms.Clear();
	}

	public static bool ConnectUsingSettings(string gameVersion) {
		if (connected) return false;
		// This stub connects at once. In PUN the connection completes later, so connected is still
		// false right after the call.
		return connected = true;
	}
	public static void Disconnect() {
		LeaveRoom();
		connected = false;
	}
	public static RoomInfo[] GetRoomList() { return connected ? rooms.Where(r => r.visible).ToArray() : new RoomInfo[0]; }

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers) {
		if (!connected || room != null || rooms.Any(r => r.name == roomName)) return false;
		rooms.Add(new RoomInfo { name = roomName, visible = isVisible, open = isOpen, maxPlayers = maxPlayers });
		return JoinRoom(roomName);
	}
	public static bool JoinRoom(string roomName) {
		RoomInfo found = rooms.FirstOrDefault(r => r.name == roomName);
		if (!connected || room != null || found == null || !found.open || found.playerCount >= found.maxPlayers) return false;
		found.playerCount++;
		room = found;
		return joinedDue = true;
	}
	public static void LeaveRoom() {
		if (room == null) return;
		if (--room.playerCount == 0) rooms.Remove(room);
		room = null;
		joinedDue = false;
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group) {
		// The group argument is ignored here, unlike PUN, which puts the object in that group.
		return Spawn(prefabName, position, rotation, true);
	}
	static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, bool mine) {
		GameObject clone = (GameObject)Object.Instantiate(prefabs[prefabName], position, rotation);
		clone.GetComponent<PhotonView>().isMine = mine;
		return clone;
	}

	// Photon callbacks due: OnJoinedRoom on the frame after a successful create or join.
	internal static void Dispatch() {
		if (!joinedDue) return;
		joinedDue = false;
		foreach (GameObject g in Engine.objects.ToList()) Engine.SendToObject(g, "OnJoinedRoom");
	}

	// For the host only: other clients, a room that another client made and another client joining our room.
	public static void OtherRoom(string roomName, int maxPlayers, int players) {
		rooms.Add(new RoomInfo { name = roomName, visible = true, open = true, maxPlayers = maxPlayers, playerCount = players });
	}
	public static GameObject OtherPlayer(Vector3 position) {
		if (room == null) return null;
		room.playerCount++;
		return Spawn("Player", position, Quaternion.identity, false);
	}
}
