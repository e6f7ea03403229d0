// Stand-in for Photon's networking and cloud, for one client: it answers when the host calls Deliver().
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoomInfo {
	public string Name, level;
}

public static class PhotonNetwork {
	public static bool automaticallySyncScene, insideLobby, isMasterClient;
	public static string connectionStateDetailed = "";
	public static List<RoomInfo> rooms = new();
	static Action answer;

	/// <summary>
	/// gameVersion is ignored here, while Photon uses it to keep clients apart.
	/// </summary>
	public static void ConnectUsingSettings(string gameVersion){
		connectionStateDetailed = "Connecting";
		answer = JoinedLobby;
	}

	static void JoinedLobby(){
		connectionStateDetailed = "JoinedLobby";
		insideLobby = true;
		GameObject.SendMessageToAll("OnJoinedLobby");
	}

	public static RoomInfo[] GetRoomList() => rooms.ToArray();

	public static void CreateRoom(string roomName){
		roomName ??= Guid.NewGuid().ToString();
		rooms.Add(new RoomInfo { Name = roomName });
		JoinRoom(roomName);
		isMasterClient = true;
	}

	public static void JoinRoom(string roomName){
		connectionStateDetailed = "Joining";
		insideLobby = isMasterClient = false;
		answer = () => {
			RoomInfo room = rooms.Find(r => r.Name == roomName);
			if(room == null) JoinedLobby();
			else {
				connectionStateDetailed = "Joined";
				if(automaticallySyncScene && room.level != null) LoadLevel(room.level);
				GameObject.SendMessageToAll("OnJoinedRoom");
			}
		};
	}

	/// <summary>
	/// Only the name is set here, while Photon's LoadLevel also loads the scene.
	/// </summary>
	public static void LoadLevel(string levelName){ Application.loadedLevelName = levelName; }

	public static void Deliver(){
		Action due = answer;
		answer = null;
		due?.Invoke();
	}
}
