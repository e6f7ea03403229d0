// Plays the Unity player's part: builds the scenes and prints a frame for each input line.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Each name is a public GUITexture field of playerPlaceScript, and Race fills that field with
	/// textures[i], so the two arrays stay index-aligned.
	/// </summary>
	static string[] banners = { "playerLoose", "playerWin", "secondPlace", "thirdPlace" };
	static GUITexture[] textures = new GUITexture[banners.Length];
	static int humanCar;
	static playerPlaceScript race;

	public static void Main(string[] args){
		Lobby(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]));
		for(string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Frame(line));
	}

	/// <summary>
	/// Resets the shared static state and the scene. Awake and Start run before Deliver, so any
	/// Photon call they make is answered within this call.
	/// </summary>
	public static void Lobby(int width, int height, int car){
		Screen.width = width;
		Screen.height = height;
		humanCar = car;
		// Cleared so that Frame treats the run as the lobby until a derbytrack level loads.
		race = null;
		Application.loadedLevelName = "";
		GameObject.scene.Clear();
		new GameObject().AddComponent<photonConnect>();
		GameObject.SendMessageToAll("Awake");
		GameObject.SendMessageToAll("Start");
		PhotonNetwork.Deliver();
	}

	static void Race(){
		GameObject.scene.Clear();
		race = new GameObject().AddComponent<playerPlaceScript>();
		race.cars = new GameObject[5];
		for(int i = 0; i < race.cars.Length; i++){
			race.cars[i] = new GameObject();
			// Of the five cars, only the one at index humanCar is marked human.
			race.cars[i].AddComponent<CarControl>().human = i == humanCar;
		}
		for(int i = 0; i < banners.Length; i++){
			textures[i] = new GameObject().AddComponent<GUITexture>();
			// Banners start hidden, and Frame prints only those that are later set active.
			textures[i].gameObject.SetActive(false);
			typeof(playerPlaceScript).GetField(banners[i]).SetValue(race, textures[i]);
		}
		GameObject.SendMessageToAll("Start");
	}

	public static string Frame(string line){
		// The trailing space gives the split a final empty entry, which ends the touch pairs:
		// "touch 0 100 300 200" splits into six entries and yields touches (0,100) and (300,200).
		string[] w = (line + " ").Split(' ');
		Input.touches.Clear();
		for(int i = 1; w[0] == "touch" && i + 1 < w.Length; i += 2)
			Input.touches.Add(new Touch { position = new Vector2(float.Parse(w[i]), float.Parse(w[i + 1])) });
		if(w[0] == "place") race.place = int.Parse(w[1]);
		if(w[0] == "crash") race.cars[humanCar].GetComponent<CarControl>().isAlife = false;
		if(w[0] == "room") PhotonNetwork.rooms.Add(new RoomInfo { Name = w[1], level = "derbytrack" + w[2] });
		// Only a "click" line carries a point, so for any other line no button fires this frame.
		GUI.Frame(w[0] == "click" ? new Vector2(float.Parse(w[1]), float.Parse(w[2])) : null);
		GameObject.SendMessageToAll("Update");
		GameObject.SendMessageToAll("OnGUI");
		// Answers the Photon calls made during this frame's Update and OnGUI.
		PhotonNetwork.Deliver();
		// Runs after Deliver, so a level set by joining a room builds the race in the same frame.
		if(race == null && Application.loadedLevelName.StartsWith("derbytrack")) Race();

		string shows = string.Join("\n", GUI.shown) + $"\nlevel {Application.loadedLevelName}, money {PlayerPrefs.GetInt("playerMoney")}\n";
		if(race == null) return shows;
		// Lists the indices of the active cars, e.g. " 0 3 4".
		shows += "cars in race:" + string.Concat(race.cars.Select((car, i) => car.activeSelf ? " " + i : "")) + "\n";
		for(int i = 0; i < banners.Length; i++)
			if(textures[i].gameObject.activeSelf) shows += banners[i] + " " + textures[i].pixelInset + "\n";
		return shows;
	}
}
