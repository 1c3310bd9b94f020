/*
 * Runs a truck-driving session around the pool of truck objects in truckChanger, of which only the
 * one at idTruck is kept active, and stores money, upgrade levels, the chosen truck, its pose and
 * owned trucks in PlayerPrefs. Awake captures inspector defaults and picks the start state from
 * the FromMenu flag. LoadPlayerPrefs then restores the save and, once the tutorial is done, calls
 * ChangeTruck, which moves the selected truck to the current pose and saves again. Each frame
 * UpdateMissionInfo reads the active truck's TruckManager to drive the mission text, map marker
 * and target arrow. UI handlers forward to that TruckManager or change money.
 */
using UnityEngine;
using UnityEngine.UI;

public class GControler : MonoBehaviour {
	public Texture2D steer;
	bool isPlay;
	/// <summary>
	/// One object per truck model, indexed by idTruck. The index also matches trShop.truckShop
	/// entries, since buyCar sets idTruck to the shop index and ownership keys use the same index.
	/// </summary>
	public GameObject[] truckChanger;
	public RCCCarCamera trCam;
	/// <summary>
	/// Index of the active truck. Almost every handler looks up TruckManager or RCCCarControllerV2
	/// through it, so it must stay within truckChanger.
	/// </summary>
	public int idTruck;
	public truckShopManager trShop;
	/// <summary>
	/// Penalties subtract without a floor, so this can go negative; CargoDamaged opens the death
	/// window when it does.
	/// </summary>
	public int money;
	public int[] upgradePrices;
	/// <summary>
	/// Raised on each paid purchase and saved. On load it is the fallback for trucks that have no
	/// per-truck ownership key.
	/// </summary>
	public int boughtTruck;
	// The inspector's truck and shop prices, which a new game returns to.
	int startTruck;
	int[] shopPrices;
	public PositionLoc posContainer;
	public struct PositionLoc {
		public Vector3 posTruck;
		public Vector3 rotTruck;
	}
	[System.Serializable]
	public struct lvlsStats{
		public int lvlHealth;
		public int lvlFuel;
		public int lvlSpeed;
		public int lvlCapacity;
	}

	public lvlsStats stats;
	public UpgradeLevel hp, fu,sp,ac;
	public GameObject plane;

	/// <summary>
	/// Reads 0 until the first save, because a missing key reads 0, and that starts the tutorial;
	/// SavePlayerPrefs always writes 1.
	/// </summary>
	public int tutorNeed;
	public GameObject tutor;
	public GameObject map;
	public GameObject susla;

	/// <summary>
	/// Mission id carried from the old truck to the new one in buyCar.
	/// </summary>
	public int missidRemember;

	public missFailed mf;
	public missFailed cargoDamageObj;
	public missFailed speedingTicket;

	public GameObject loading;

	public Text missText,distText;
	public GameObject startCanvas;
	public Button loadGameButton;
	public GameObject missionScreen;
	public Button missionButton;
	public GameObject[] getJobObj;
	public TargetArrow targetArrow;
	public GameObject controlScreen;
	[HideInInspector]
	public bool newGame=false;

	[Header("Sounds")]
	public AudioSource cityBG, highwayBG, speedLimit;

	public TrafficManager trafficMan;
	public LightButton lightButton;
	public MapMaster mapMaster;
	public GameObject mapButton;

	public AdShow adMaster;
	/// <summary>
	/// Offer index chosen by missionSearch. UpdateMissionInfo reads that offer's finishCity,
	/// starting from offer 0.
	/// </summary>
	private int missIndex = 0;

	/// <summary>
	/// Recomputed every frame by UpdateMissionInfo; CargoDamaged charges only while it is true.
	/// </summary>
	public bool inMission = false;
	void Awake(){
		// Both defaults are read before LoadPlayerPrefs, which replaces idTruck and sets owned
		// trucks' prices to 0.
		startTruck = idTruck;
		shopPrices = System.Array.ConvertAll (trShop.truckShop, t => t.Price);
		// Coming from the menu, time is frozen behind the start canvas, and Load is enabled only
		// when a truck is saved.
		if (PlayerPrefs.GetInt("FromMenu")==1) {
			if (!PlayerPrefs.HasKey("idTruck"))
				loadGameButton.interactable = false;
			else
				loadGameButton.interactable = true;
			Time.timeScale = 0;
			startCanvas.SetActive (true);
		}
		else{
			// A missing FromMenu key reads 0, so a first run also takes this branch, with time
			// running.
			Instantiate(map);
			Time.timeScale=1;
		}
		// Runs after the time scale is set; its tutorial branch can pause again through
		// PauseUnpause(0).
		LoadPlayerPrefs ();
		// The loaded truck's steering wheel is hidden whenever the time scale is now 0.
		HideUnhideDrivingWheel (Mathf.RoundToInt(Time.timeScale));
		loading.SetActive (false);
	}

	void Update(){
		UpdateMissionInfo ();
		// The plane follows the truck on x and z but keeps its own height, and turns with the
		// truck's yaw plus 180 degrees.
		plane.transform.position = new Vector3 (truckChanger [idTruck].transform.position.x,plane.transform.position.y,truckChanger [idTruck].transform.position.z);
		plane.transform.rotation = Quaternion.Euler(0, truckChanger [idTruck].transform.eulerAngles.y + 180, 0);
		if (Input.GetKeyDown (KeyCode.Alpha0)) {
			loadGame ();
		}
		if (Screen.sleepTimeout == 0)
			RenderSettings.skybox = null;

	}

	void UpdateMissionInfo(){
		inMission = false;
		TruckManager tm = truckChanger [idTruck].GetComponent<TruckManager> ();
		// finishCity counts from 1, and 0 is also mapped to the first cube, so finishCity 3 reads
		// misCube[2]. A mission counts as in progress while that cube object is active.
		Transform city = tm.misCube [tm.misManager[missIndex].finishCity == 0 ? 0 : tm.misManager[missIndex].finishCity-1];
		if (city.gameObject.activeSelf)
			inMission = true;
		
		
		if (inMission) {
			if (!mapButton.activeSelf)
				mapButton.SetActive (true);
			// MapMaster uses this remaining distance to place the player marker.
			mapMaster.distLeft = Vector3.Distance (city.position, truckChanger [idTruck].transform.position);
			// The distance is rounded and padded to at least three digits: 42.7 shows "043 m." and
			// 1234.4 shows "1234 m.".
			distText.text = Vector3.Distance (city.position, truckChanger [idTruck].transform.position).ToString ("000") + " m.";
			missText.text = city.GetComponent<CityInfo> ().cityName;
			if(targetArrow.target!=city)
				targetArrow.target = city;
			if(!targetArrow.gameObject.activeSelf)
				targetArrow.gameObject.SetActive (true);
		}else{
			if(mapButton.activeSelf)
				mapButton.SetActive (false);
			if(targetArrow.gameObject.activeSelf)
				targetArrow.gameObject.SetActive (false);
			missText.text = "CLICK HERE";
			distText.text = "TO CHOOSE A MISSION";
		}
	}

	void LoadPlayerPrefs(){
		// Missing keys read 0, so a fresh save starts with tutorNeed, money, boughtTruck and every
		// level at 0.
		tutorNeed = PlayerPrefs.GetInt ("tutorNeed");
		money = PlayerPrefs.GetInt ("money");
		stats.lvlHealth = PlayerPrefs.GetInt("lvlHealth");
		stats.lvlFuel = PlayerPrefs.GetInt("lvlFuel");
		stats.lvlSpeed = PlayerPrefs.GetInt("lvlSpeed");
		stats.lvlCapacity = PlayerPrefs.GetInt("lvlCapacity");
		// With no save, the idTruck set in the inspector is used.
		idTruck = PlayerPrefs.GetInt ("idTruck", startTruck);
		boughtTruck = PlayerPrefs.GetInt ("boughtTruck");
		// Applied to the truck just loaded; ChangeControl writes the same key back.
		if(PlayerPrefs.HasKey("Controls"))
			ChangeControl (PlayerPrefs.GetInt ("Controls"));
		// The truck is lifted 1.5 above the saved height. With no save it appears at (590, 98.5,
		// 32153) facing yaw 180.
		truckChanger [idTruck].transform.position = new Vector3(PlayerPrefs.GetFloat("pos.x", 590), PlayerPrefs.GetFloat("pos.y", 97) + 1.5f, PlayerPrefs.GetFloat("pos.z", 32153));
		truckChanger [idTruck].transform.rotation = Quaternion.Euler(PlayerPrefs.GetFloat("rot.x", 0), PlayerPrefs.GetFloat("rot.y", 180), PlayerPrefs.GetFloat("rot.z", 0));
		// The camera starts facing the same way as the truck.
		trCam.transform.eulerAngles = truckChanger [idTruck].transform.eulerAngles;
		truckChanger [idTruck].GetComponent<TruckManager> ().SetVariables ();
		// Each saved owned entry becomes free and the others get their inspector price back. A save
		// without these keys frees entries 0 to boughtTruck; with no save, entry 0 is free.
		for (int i = 0; i < trShop.truckShop.Length; i++) {
			trShop.truckShop [i].Price = PlayerPrefs.GetInt ("boughtTruck" + i, i <= boughtTruck ? 1 : 0) == 1 ? 0 : shopPrices [i];
		}

		hp.lvlSusla = stats.lvlHealth;
		fu.lvlSusla = stats.lvlFuel;
		sp.lvlSusla = stats.lvlSpeed;
		ac.lvlSusla = stats.lvlCapacity;
		Debug.Log ("PlayerPrefs Loaded");
		// In this tutorial branch money is set to 900 but nothing is saved, so tutorNeed stays 0
		// until SavePlayerPrefs runs. The Rigidbody constraints are not cleared here.
		if (tutorNeed == 0) {
			tutor.SetActive (true);
			controlScreen.SetActive (true);
			PauseUnpause (0);
			money = 900;
		} else {
			// Only the loaded truck is left on, so ChangeTruck keeps the pose just loaded. ChangeTruck
			// also saves, which sets tutorNeed to 1.
			foreach (GameObject g in truckChanger) g.SetActive (g == truckChanger [idTruck]);
			ChangeTruck ();
			// Clears any position or rotation freezing on the truck's Rigidbody once it is placed
			// and switched on.
			truckChanger [idTruck].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		}
	}

	public void SavePlayerPrefs(){
		// Any save marks the tutorial as done.
		tutorNeed = 1;
		PlayerPrefs.SetInt("tutorNeed",tutorNeed);
		PlayerPrefs.SetInt("money",money);
		PlayerPrefs.SetInt("lvlHealth",stats.lvlHealth);
		PlayerPrefs.SetInt("lvlFuel",stats.lvlFuel);
		PlayerPrefs.SetInt("lvlSpeed",stats.lvlSpeed);
		PlayerPrefs.SetInt("lvlCapacity",stats.lvlCapacity);
		PlayerPrefs.SetInt ("idTruck", idTruck);

		// The active truck's pose is written here; LoadPlayerPrefs, Replay and Rescue read it
		// back.
		PlayerPrefs.SetFloat("pos.x",truckChanger[idTruck].transform.position.x);
		PlayerPrefs.SetFloat("pos.y",truckChanger[idTruck].transform.position.y);
		PlayerPrefs.SetFloat("pos.z",truckChanger[idTruck].transform.position.z);
		PlayerPrefs.SetFloat("rot.x",truckChanger[idTruck].transform.rotation.eulerAngles.x);
		PlayerPrefs.SetFloat("rot.y",truckChanger[idTruck].transform.rotation.eulerAngles.y);
		PlayerPrefs.SetFloat("rot.z",truckChanger[idTruck].transform.rotation.eulerAngles.z);
		PlayerPrefs.SetInt("boughtTruck", boughtTruck);
		// A truck is owned when its shop price is 0.
		for (int i = 0; i < trShop.truckShop.Length; i++)
			PlayerPrefs.SetInt("boughtTruck" + i, trShop.truckShop [i].Price == 0 ? 1 : 0);

	}

	// Use this for initialization
	void Start () 
	{
		isPlay = true;
	}

	public void ChangeTruck () 
	{
		// Each truck that is still active has its pose copied onto every truck, so the selected
		// truck takes over where the old one stood. Callers therefore change idTruck first and
		// leave the old truck active. Every truck is then switched off.
		foreach (GameObject g in truckChanger) {
			if(g.activeInHierarchy){
				foreach (GameObject p in truckChanger) {
					p.transform.position = g.transform.position;
					p.transform.rotation = g.transform.rotation;
				}
			}
			g.SetActive(false);
		}
			truckChanger [idTruck].SetActive (true);
			// Starts the selected truck at rest.
			truckChanger [idTruck].GetComponent<Rigidbody>().velocity*=0;
			trCam.playerCar = truckChanger [idTruck].transform;
		// Every switch is saved at once.
		SavePlayerPrefs();
	}
	
	public void PauseUnpause(int timeScale)
	{
		// Only whole time scales can be set. A value of 0 also hides the steering wheel texture,
		// and any other value shows it.
		Time.timeScale = timeScale;
		if (timeScale == 0)
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().steeringWheelTexture = null;
		else
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().steeringWheelTexture = steer;
	}

	void HideUnhideDrivingWheel(int timeScale)
	{
		if (timeScale == 0)
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().steeringWheelTexture = null;
		else
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().steeringWheelTexture = steer;
	}
	public void LoadMenu()
	{
		SavePlayerPrefs ();
		// Progress is saved before scene 0 is loaded.
		Application.LoadLevel(0);
	}
	public void ChangeControl(int controls)
	{
		// A value of 1 steers by accelerometer, 2 turns on steeringWheelControl and 3 uses
		// neither. Other values change and store nothing. Only the active truck is set.
		if (controls == 1) {
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			PlayerPrefs.SetInt("Controls",1);
		}
		if (controls == 2) {
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			PlayerPrefs.SetInt("Controls",2);
		}
		if (controls == 3) {
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			PlayerPrefs.SetInt("Controls",3);
		}
	}

	public void missionSearch(int mission){
		// Stored so UpdateMissionInfo follows the same offer.
		missIndex = mission;
		truckChanger [idTruck].GetComponent<TruckManager> ().MissionSearch (mission);
	}

	public void upgStats(int idstat)
	{
		truckChanger [idTruck].GetComponent<TruckManager> ().Upgrade (idstat);
	}

	public void RandomizeMissions()
	{
		truckChanger [idTruck].GetComponent<TruckManager> ().RandomizeMission ();
	}

	public void reSpawn(bool fuel)
	{
		truckChanger [idTruck].GetComponent<TruckManager> ().ReSpawn (fuel);
	}

	public void lightChanger()
	{
		truckChanger [idTruck].GetComponent<TruckManager> ().LightsController ();
	}

	public void buyCar()
	{
		// trShop.i is the entry picked in the shop. An owned entry costs 0, so switching to it is
		// free and does not count as a purchase. For example, money 1000 and price 800 leaves 200,
		// marks the entry owned and raises boughtTruck by 1. With money below the price nothing
		// happens.
		if (money >= trShop.truckShop [trShop.i].Price) {
			if (trShop.truckShop [trShop.i].Price > 0)
				boughtTruck++;
			// The mission id and finish city are read from the old truck before idTruck changes.
			missidRemember = truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.misId;
			money -= trShop.truckShop [trShop.i].Price;
			trShop.truckShop [trShop.i].Price = 0;
			int cityRemember = truckChanger [idTruck].GetComponent<TruckManager> ().finishCity;
			int tempId = idTruck;
			idTruck = trShop.i;
			if (truckChanger [tempId].GetComponent<TruckManager> ().truckContainer.missionTaked) {
				
				// The new truck takes the old one's offers and mission id. dismis charges a tenth of that
				// reward and clears missions on every truck. The remembered mission is then given to the new truck.
				truckChanger [idTruck].GetComponent<TruckManager> ().misManager = truckChanger [tempId].GetComponent<TruckManager> ().misManager;
				truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.misId = missidRemember;
				dismis(); 
				truckChanger [idTruck].GetComponent<TruckManager> ().finishCity = cityRemember;
				truckChanger [idTruck].GetComponent<TruckManager> ().misCube [truckChanger [idTruck].GetComponent<TruckManager> ().finishCity - 1].gameObject.SetActive (true);
				truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.misId = missidRemember;
				truckChanger [idTruck].GetComponent<TruckManager> ().missionGiver (missidRemember, cityRemember);

			}
			truckChanger [idTruck].GetComponent<RCCCarControllerV2> ().steeringWheelTexture = null;
			// The old truck is still active here, so ChangeTruck places the new one at its pose
			// and saves the purchase.
			ChangeTruck ();
			trafficMan.ClearTraffic();

			// When coming from the menu, the flag is cleared and scene 1 is loaded with the
			// loading screen shown.
			if (PlayerPrefs.GetInt ("FromMenu") == 1) {
				PlayerPrefs.SetInt ("FromMenu", 0);
				loading.SetActive (true);
				Application.LoadLevel (1);
			}
		}
	}
	public void CancelMissionButton()
	{
		missionFaild();
		truckChanger [idTruck].GetComponent<TruckManager> ().dissmis ();
	}

	public void missionFaild()
	{
		mf.gameObject.SetActive (true);
		mf.GetComponent<Text> ().text = "MISSION FAILED \n PENALITY: " + (truckChanger [idTruck].GetComponent<TruckManager> ().misManager [truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.misId].moneyForMission/2).ToString();
		// Deducts half the reward with integer division, as the banner shows. For example, 1000 costs 500.
		money -= truckChanger [idTruck].GetComponent<TruckManager> ().misManager [truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.misId].moneyForMission / 2;
		mf.failed = true;
	}

	public void CargoDamaged()
	{
		// Each hit during a mission costs 200; money 150 becomes -50 and opens the truck's death
		// window.
		if (inMission) {
			cargoDamageObj.gameObject.SetActive (true);
			cargoDamageObj.failed = true;
			money -= 200;
			if (money < 0) {
				truckChanger [idTruck].GetComponent<TruckManager> ().deathWindow.SetActive (true);
			}
		}
	}

	public void dismis()
	{
		// The fee is a tenth of the current mission's reward, using integer division: 1000 costs
		// 100 and 9 costs 0. If money is below the fee, nothing is charged or cleared.
		if(money>=truckChanger [idTruck].GetComponent<TruckManager> ().misManager [truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.misId].moneyForMission/10){
			money-=truckChanger [idTruck].GetComponent<TruckManager> ().misManager [truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.misId].moneyForMission/10;
			foreach (GameObject g in truckChanger) {
				g.GetComponent<TruckManager> ().dissmis ();
			}
		}
	}

	public void NewGameButton()
	{
		// Resets stored progress to 900 money, the inspector's truck and prices and default pose,
		// then reloads in place. tutorNeed and Controls are kept.
		PlayerPrefs.SetInt ("money", 900);
		PlayerPrefs.DeleteKey ("lvlHealth");
		PlayerPrefs.DeleteKey ("lvlFuel");
		PlayerPrefs.DeleteKey ("lvlSpeed");
		PlayerPrefs.DeleteKey ("lvlCapacity");
		PlayerPrefs.DeleteKey ("idTruck");
		PlayerPrefs.DeleteKey ("pos.x");
		PlayerPrefs.DeleteKey ("pos.y");
		PlayerPrefs.DeleteKey ("pos.z");
		PlayerPrefs.DeleteKey ("rot.x");
		PlayerPrefs.DeleteKey ("rot.y");
		PlayerPrefs.DeleteKey ("rot.z");
		PlayerPrefs.DeleteKey ("boughtTruck");
		for (int i = 0; i < trShop.truckShop.Length; i++)
			PlayerPrefs.DeleteKey ("boughtTruck" + i);
		// tutorNeed stays 1, so the reload takes the branch that calls ChangeTruck and saves the
		// reset state at once.
		LoadPlayerPrefs ();
	}
	public void loadGame()
	{
		PlayerPrefs.SetInt ("money", 900);
		PlayerPrefs.DeleteKey ("lvlHealth");
		PlayerPrefs.DeleteKey ("lvlFuel");
		PlayerPrefs.DeleteKey ("lvlSpeed");
		PlayerPrefs.DeleteKey ("lvlCapacity");
		PlayerPrefs.DeleteKey ("idTruck");
		PlayerPrefs.DeleteKey ("pos.x");
		PlayerPrefs.DeleteKey ("pos.y");
		PlayerPrefs.DeleteKey ("pos.z");
		PlayerPrefs.DeleteKey ("rot.x");
		PlayerPrefs.DeleteKey ("rot.y");
		PlayerPrefs.DeleteKey ("rot.z");
		PlayerPrefs.DeleteKey ("boughtTruck");
		for (int i = 0; i < trShop.truckShop.Length; i++)
			PlayerPrefs.DeleteKey ("boughtTruck" + i);

		// Clearing FromMenu makes Awake in the reloaded scene skip the start canvas and run time
		// at 1.
		if (PlayerPrefs.GetInt ("FromMenu") == 1) {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("FromMenu",0);
		}

		Application.LoadLevel (1);
	}
	public void Replay ()
	{
		// Restores the saved pose, refills health and fuel, lifts the truck by 2 and sets it upright
		// on the saved heading, then resumes time.
		truckChanger [idTruck].transform.position = new Vector3(PlayerPrefs.GetFloat("pos.x", 590), PlayerPrefs.GetFloat("pos.y", 97) + 1.5f, PlayerPrefs.GetFloat("pos.z", 32153));
		truckChanger [idTruck].transform.rotation = Quaternion.Euler(PlayerPrefs.GetFloat("rot.x", 0), PlayerPrefs.GetFloat("rot.y", 180), PlayerPrefs.GetFloat("rot.z", 0));
		trCam.transform.eulerAngles = truckChanger [idTruck].transform.eulerAngles;
		Debug.Log ("Replay");
		truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.currentHealth = truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.maxHealth;
		truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.fuelCurrent = truckChanger [idTruck].GetComponent<TruckManager> ().truckContainer.fuelMax;
	
		// Together with the 1.5 added above, the truck ends 3.5 above the saved height, so a saved
		// y of 97 gives 100.5.
		truckChanger [idTruck].transform.position = new Vector3(truckChanger[idTruck].transform.position.x,truckChanger[idTruck].transform.position.y+2,truckChanger[idTruck].transform.position.z);
		truckChanger [idTruck].transform.rotation = Quaternion.Euler(0,truckChanger[idTruck].transform.eulerAngles.y,0); 
		PauseUnpause (1);
	}
	public void Rescue () 
	{
		// Needs at least 500, otherwise nothing happens. The truck returns to the saved pose, 1.5
		// above it, without refilling health or fuel or changing the time scale.
		if (money >= 500) {
			money -= 500;
			loading.GetComponent<loadingTimer> ().timer = 2;
			loading.SetActive (true);
			truckChanger [idTruck].transform.position = new Vector3(PlayerPrefs.GetFloat("pos.x", 590), PlayerPrefs.GetFloat("pos.y", 97) + 1.5f, PlayerPrefs.GetFloat("pos.z", 32153));
			truckChanger [idTruck].transform.rotation = Quaternion.Euler(PlayerPrefs.GetFloat("rot.x", 0), PlayerPrefs.GetFloat("rot.y", 180), PlayerPrefs.GetFloat("rot.z", 0));
			trCam.transform.eulerAngles = truckChanger [idTruck].transform.eulerAngles;
		}
	}
}
