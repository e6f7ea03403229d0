/*
 * Runs the Photon lobby screen for choosing and starting a race. Start connects with the settings
 * asset. Each OnGUI pass then shows the connection state and, while in the lobby, either the room
 * list with join buttons (window 0) or a four-track picker (window 1) that creates an unnamed room
 * and stores the chosen track. When a room is joined, only the master client calls LoadLevel for
 * "derbytrack" plus the track number.
 */
using UnityEngine;

public class photonConnect : MonoBehaviour
{
    public bool joinRoom = false;
    public int window = 0;
    public Vector2 scrollPosition = Vector2.zero;
    /// <summary>
    /// Track number from 1 to 4, appended to "derbytrack" to build the scene name in OnJoinedRoom.
    /// </summary>
    public int track = 1;

    void Awake(){
        // Set before connecting so that other clients follow the scene the master client loads,
        // since only the master calls LoadLevel.
        PhotonNetwork.automaticallySyncScene = true;
    }

    void Start(){
        PhotonNetwork.ConnectUsingSettings("0.1");
    }

    void OnGUI(){
        //resizing GUI  depending on Screen.Width and Screen.Height
        AutoResize(480, 320);

        //just info about server  and  joined  in lobby or no
        GUILayout.Label(PhotonNetwork.connectionStateDetailed.ToString());

        if(PhotonNetwork.insideLobby)
        {
            Debug.Log("Inside a Lobby");

            //create room ui
            if(window == 0){
                if(GUI.Button(new Rect(10, 129, 120, 40), "Create Room"))
                {
                    window = 1;
                }
                
                //scroll view list for rooms
                RoomInfo[] rooms = PhotonNetwork.GetRoomList();
                // Viewport and content area are both 450x85 in the 480x320 reference layout.
                scrollPosition = GUI.BeginScrollView(new Rect(15, 220, 450, 85), scrollPosition, new Rect(0, 0, 450, 85));
                foreach(RoomInfo room in rooms){
                GUILayout.BeginHorizontal();
                GUILayout.Label(room.Name);
                GUILayout.Space(5);
                
                if(GUILayout.Button("Connect")){
                        PhotonNetwork.JoinRoom(room.Name);
                    }
                    GUILayout.EndHorizontal();
                }
                GUI.EndScrollView();
            }

            //chosing track to play
            if(window == 1){
                if(GUI.Button(new Rect(80, 50, 120, 100), "Track 1")){
                    // The room is created with no name. The track is recorded only on this client
                    // and used if it becomes master.
                    PhotonNetwork.CreateRoom(null);
                    track = 1;
                }
                
                if(GUI.Button(new Rect(280, 50, 120, 100), "Track 2")){
                    PhotonNetwork.CreateRoom(null);
                    track = 2;
                }
                
                if(GUI.Button(new Rect(80, 180, 120, 100), "Track 3")){
                    PhotonNetwork.CreateRoom(null);
                    track = 3;
                }
                
                if(GUI.Button(new Rect(280, 180, 120, 100), "Track 4")){
                    PhotonNetwork.CreateRoom(null);
                    track = 4;
                }
                            
                if(GUI.Button(new Rect(6, 285, 70, 30), "Back")){
                    window = 0;
                }
            }

        }
    }

    void OnJoinedRoom(){
        joinRoom = true;
        // Clients that are not master load nothing here and follow the master's scene through
        // automatic sync.
        if(PhotonNetwork.isMasterClient){
            PhotonNetwork.LoadLevel("derbytrack" + track);
        }
    }

    void OnJoinedLobby(){

    }

    // Update is called once per frame
    void Update () {

    }

    void AutoResize(float screenWidth, float screenHeight){
        // Scales the 480x320 reference layout to the real screen. For example, a 960x640 screen
        // gives a scale of (2, 2, 1), so the button at (10, 129) is drawn at (20, 258).
        Vector3 scale = new Vector3 (Screen.width / screenWidth, Screen.height / screenHeight, 1.0f);
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
    }
}
