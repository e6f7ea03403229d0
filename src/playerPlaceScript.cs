/*
 * Tracks the human player's race result. Start finds the human car and hides two of the other cars
 * based on its index. Update shows a loss, third, second or win banner from place, adds the
 * matching prize to the saved "playerMoney", and sets isGameOver so this happens once. A touch
 * then loads the garage scene.
 */
using UnityEngine;

public class playerPlaceScript : MonoBehaviour {
	public int humanCar;
	public bool isGameOver = false;
	
	public GameObject[] cars;
	public GUITexture playerLoose;
	public GUITexture playerWin;
	
	public GUITexture secondPlace;
	public GUITexture thirdPlace;

	public Vector2 Acc;
	public int place = 4;

	// Use this for initialization
	void Start () {
		// If several cars are flagged human, the last one wins. If none is, humanCar stays at 0.
		for(int i = 0; i < cars.Length; i++){
			if(cars[i].gameObject.GetComponent<CarControl>().human){
				humanCar = i;
			}
		}

		// DESTROY CARS

		if(humanCar == 0 || humanCar == 3 || humanCar == 4)  //if human player is one of third row cars !!!
		{
			cars[2].gameObject.SetActive(false);
			cars[1].gameObject.SetActive(false);
		}
		else // or second one !!!
		{
			cars[0].gameObject.SetActive(false);
			cars[4].gameObject.SetActive(false);
		}


	}
	
	// Update is called once per frame
	void Update () {
		// BONUS
		if(!isGameOver){
			if(!cars[humanCar].gameObject.GetComponent<CarControl>().isAlife){
				// Places 2 to 4 and above are settled only once the human car is no longer alive.
				if(place>3){
				
					// Centres a banner at half screen size. For example, 800x480 gives Rect(-200,
					// -120, 400, 240).
					playerLoose.pixelInset = new Rect(-Screen.width/4, -Screen.height/4, Screen.width/2, Screen.height/2);
					playerLoose.gameObject.SetActive(true);
					isGameOver = true;
				}
				if(place==3){

					thirdPlace.pixelInset = new Rect(-Screen.width/4, -Screen.height/4, Screen.width/2, Screen.height/2);
					thirdPlace.gameObject.SetActive(true);


					PlayerPrefs.SetInt("playerMoney", PlayerPrefs.GetInt("playerMoney") + 50);
					isGameOver = true;
				}
				if(place==2){

					secondPlace.pixelInset = new Rect(-Screen.width/4, -Screen.height/4, Screen.width/2, Screen.height/2);
					secondPlace.gameObject.SetActive(true);


					PlayerPrefs.SetInt("playerMoney", PlayerPrefs.GetInt("playerMoney") + 100);
					isGameOver = true;
				}
			}
			// A win is handled whether or not the car is alive and pays 150, against 100 for
			// second and 50 for third.
			if(place==1){
				playerWin.pixelInset = new Rect(-Screen.width/4, -Screen.height/4, Screen.width/2, Screen.height/2);
				playerWin.gameObject.SetActive(true);

				PlayerPrefs.SetInt("playerMoney", PlayerPrefs.GetInt("playerMoney") + 150);
				isGameOver = true;
			}
		}
		if(isGameOver){
			// Any touch with positive x and y starts the garage load, and break stops further
			// touches from loading it again in this frame.
			for(int i = 0; i < Input.touchCount; i++){
				Acc = Input.GetTouch(i).position;
				if(Acc.x > 0 && Acc.y > 0){
					Application.LoadLevelAsync("garage");
					break;
				}
			}
		}
	}
}
