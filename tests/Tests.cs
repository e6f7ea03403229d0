/*
 * Drives Program frame by frame and checks the printed controls, the loaded level name and the
 * money stored in PlayerPrefs. The Lobby and Race helpers reset the scene through Program.Lobby
 * and then replay pixel clicks, which match only the scaled layout for 960x640 or 800x480.
 * PlayerPrefs and PhotonNetwork.rooms keep their contents between tests, so the tests read the
 * money before acting or clear the rooms first.
 */
using UnityEngine;
using Xunit;

public class ScriptTests {
	static string Lobby(string line){
		Program.Lobby(960, 640, 3);
		return Program.Frame(line);
	}

	[Fact]
	public void LobbyConnectsAndScalesTheMenu(){
		string frame = Lobby("");
		Assert.Contains("Label JoinedLobby", frame);
		// The expected rectangle is the one Show produces after adding the scroll origin and
		// applying the GUI.matrix scale.
		Assert.Contains("Button Create Room (20, 258, 240, 80)", frame);
	}

	[Fact]
	public void TrackThreeLoadsItsTrack(){
		Lobby("click 40 300");
		Program.Frame("click 200 400");
		Assert.Equal("derbytrack3", Application.loadedLevelName);
	}

	[Fact]
	public void BackReturnsToTheRoomList(){
		Lobby("click 40 300");
		Program.Frame("click 20 580");
		Assert.DoesNotContain("Track", Program.Frame(""));
	}

	[Fact]
	public void ConnectJoinsAListedRoom(){
		PhotonNetwork.rooms.Clear();
		Lobby("room alpha");
		// The room line adds beta with level derbytrack4 before that frame's OnGUI runs, so beta
		// is listed in the same output.
		Assert.Contains("Label beta", Program.Frame("room beta 4"));
		Program.Frame("click 40 570");
		Assert.Equal("derbytrack4", Application.loadedLevelName);
	}

	static string Race(int car){
		Program.Lobby(800, 480, car);
		Program.Frame("click 40 200");
		return Program.Frame("click 200 100");
	}

	[Fact]
	public void RaceKeepsThePlayersRow(){
		Assert.Contains("cars in race: 0 3 4", Race(3));
		Assert.Contains("cars in race: 1 2 3", Race(1));
	}

	[Theory]
	[InlineData("place 4", "crash", "playerLoose", 0)]
	[InlineData("place 2", "crash", "secondPlace", 100)]
	[InlineData("place 1", "", "playerWin", 150)]
	public void RaceShowsThePlaceAndPaysIt(string place, string then, string banner, int pay){
		Race(3);
		int money = PlayerPrefs.GetInt("playerMoney");
		Program.Frame(place);
		// The banner appears on the frame after the place is set, or after the crash when there is
		// one.
		Assert.Contains(banner + " (-200, -120, 400, 240)", Program.Frame(then));
		Program.Frame("");
		// The pay is checked one frame later, against the money read before the place was set.
		Assert.Equal(money + pay, PlayerPrefs.GetInt("playerMoney"));
	}

	[Fact]
	public void TouchAfterTheResultLoadsTheGarageAndPaysNoMore(){
		Race(3);
		Program.Frame("touch 100 100");
		Assert.Equal("derbytrack1", Application.loadedLevelName);
		Program.Frame("place 2");
		Program.Frame("crash");
		int money = PlayerPrefs.GetInt("playerMoney");
		// A two-finger touch, parsed as (0,100) and (300,200).
		Program.Frame("touch 0 100 300 200");
		Assert.Equal("garage", Application.loadedLevelName);
		Program.Frame("touch 100 100");
		Assert.Equal(money, PlayerPrefs.GetInt("playerMoney"));
	}
}
