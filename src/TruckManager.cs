/*
 * Runs one player truck's gameplay each frame: fuel use, collision damage, paid refuel and repair,
 * speeding fines, cargo missions and upgrades. It also keeps the HUD text and bars in sync.
 * Trigger callbacks react to tagged zones by setting flags and buttons, and Update then acts on
 * those flags. Missions go from RandomizeMission through MissionSearch and MissionSet to
 * missionGiver, which attaches a trailer, and end in MissionComplite or dissmis. Money, upgrade
 * levels, sounds and UI live on the shared GControler in GameManager, so that field must be
 * assigned before any of this runs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TruckManager : MonoBehaviour
{
    public string nameTruck;
    public Camera cam;
    public GameObject[] trailers;
    /// <summary>
    /// Three mission offers. Their finishCity and startCity are 1-based indexes into misCube, and 0
    /// means not yet chosen.
    /// </summary>
    public MissionManager[] misManager = new MissionManager[3];
    public int startCity;
    /// <summary>
    /// Copied from the taken offer in MissionSet and compared with a city trigger's cityId on
    /// arrival.
    /// </summary>
    public int finishCity;

    public GameObject stopSignal;

    public Image fineFulles;

    public bool isRefuels;
    public bool isRepair;
    /// <summary>
    /// Set when a refuel or repair is bought and cleared only when it finishes, so ReSpawn cannot
    /// charge again while one is running.
    /// </summary>
    private bool iPressed;
    public GameObject btnRefuels;
    public GameObject btnRepair;
    public GameObject stop;

    public TruckInfo truckContainer;
    public TextManager textConteiner;
    public ImageContainer imageConteiner;

    public GameObject[] lights;
    /// <summary>
    /// Index of the active entry in lights, cycling 0, 1, 2 in LightsController.
    /// </summary>
    private int lightId;

    public GameObject city_1;
    public GameObject city_2;
    public GameObject city_3;

    public GameObject gas;
    public GameObject brake;

    /// <summary>
    /// Cargo of the trailer attached by missionGiver. ImageControler reads its HP while a mission
    /// is taken, so it must be set before missionTaked becomes true.
    /// </summary>
    private CargoManager carg;

    /// <summary>
    /// Seconds left before a speeding fine. It is reset to 10 whenever the truck slows below the
    /// limit or leaves a zone.
    /// </summary>
    private float timer = 10;
    private float fineTimer;
    /// <summary>
    /// True while inside a garage or SpeedLimit trigger, and enables the fine countdown in Update.
    /// </summary>
    private bool fineBool;


    /// <summary>
    /// City markers. Index + 1 is the city number stored in an offer's finishCity and startCity.
    /// </summary>
    public Transform[] misCube;
    private float distToCube;

    public truckShopManager shop;

    public GControler GameManager;

    public GameObject deathWindow;

    /// <summary>
    /// Truck stats shown in the HUD. Max values are rebuilt from the start values and GControler
    /// upgrade levels in SetVariables and Upgrade.
    /// </summary>
    [System.Serializable]
    public struct TruckInfo
    {
        /// <summary>
        /// Id of mission what player took
        /// </summary>
        public int misId;
        public int startAcceleration;
        public int startSpeed;
        public int startHealth;
        public int startFuel;

        public int level;

        public int xpMax;
        public float xpCurrent;

        public int maxHealth;
        public float currentHealth;

        public int fuelMax;
        public float fuelCurrent;
        public int idTruck;

        public int movedCargo;

        public bool missionTaked;

        /// <summary>
        /// Upgrade panels in the order health, fuel, speed, capacity, matching Upgrade's argument
        /// minus one.
        /// </summary>
        public UpgradeLevel[] plp;
    }

    [System.Serializable]
    public struct MissionManager
    {
        public bool misTaked;
        public int locationId;
        public string nameMission;
        public int cityId;
        public int moneyForMission;
        public int xpForMission;

        public int id;

        public Text nameMissionTEXT;
        public Text moneyForMissionTEXT;
        public Text xpForMissionTEXT;
        public Text cityName;

        public int finishCity;
        public int startCity;
    }

    [System.Serializable]
    public struct TextManager
    {
        public Text missionText;
        public Text moneyForMissionText;
        public Text xpForMissionText;
        public Text truckNameText;
        public Text cityName;
        public Text levelText;
        public Text moneyCurrentText;
        public Text countHealth;
        public Text countFuel;
        public Text countSpeed;
        public Text countAccel;
        public Text infoHealth;
        public Text infoFuel;
        public Text infoSpeed;
        public Text infoAccel;
    }

    [System.Serializable]
    public struct ImageContainer
    {
        public Image healthBar;
        public Image cargoHealthBar;
        public Image fuelBar;
        public Image xpBar;
        public Button btnMiss;
    }

    private void Awake()
    {
        // Large start value so the first real distance compared is always smaller.
        distToCube = 1000000000f;
    }

    void OnEnable()
    {
        // Rebuilds max health, fuel and speed from upgrade levels and refills both tanks each time
        // the truck is enabled.
        SetVariables();
    }

    /// <summary>
    /// Collision cooldown. While it is positive, OnCollisionEnter ignores new hits.
    /// </summary>
    private float _hitTimer = 0f;

    // Update is called once per frame
    void Update()
    {
        _hitTimer -= Time.deltaTime;

        // Publishes this truck's id every frame so code indexing truckChanger by idTruck finds the
        // active truck.
        GameManager.idTruck = truckContainer.idTruck;

        if (truckContainer.fuelCurrent > 0 && GetComponent<RCCCarControllerV2>().speed > 1)
        {
            // Burns one fuel unit per 8 seconds while moving faster than 1, except during refuel
            // or repair. For example, 40 fuel lasts 320 seconds of driving.
            if (!isRefuels && !isRepair) truckContainer.fuelCurrent -= Time.deltaTime / 8;
        }

        // Zero health pauses the game through Time.timeScale and shows the death window. Gas and
        // brake input are cleared first so no pedal stays pressed.
        if (truckContainer.currentHealth <= 0)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;

            deathWindow.SetActive(true);
            Time.timeScale = 0;
        }

        // Running out of fuel ends the run the same way as losing all health.
        if (truckContainer.fuelCurrent <= 0)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;

            deathWindow.SetActive(true);
            Time.timeScale = 0;
        }

        // Refueling adds 6 units per second and holds both pedals at zero so the truck stays put.
        // With fuelMax 100 and 10 left, filling takes 15 seconds.
        if (isRefuels)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;

            truckContainer.fuelCurrent += Time.deltaTime * 6;
            imageConteiner.fuelBar.GetComponent<flashBar>().needFlash = true;

            if (truckContainer.fuelCurrent >= truckContainer.fuelMax)
            {
                isRefuels = false;
                btnRefuels.SetActive(false);
                imageConteiner.fuelBar.GetComponent<flashBar>().needFlash = false;

                // Clearing iPressed here is what allows the next paid refuel or repair.
                iPressed = false;
            }
        }

        if (isRepair)
        {
            gas.GetComponent<RCCUIController>().input = 0;
            brake.GetComponent<RCCUIController>().input = 0;

            // Repair restores 10 health per second until maxHealth is reached, so 40 missing
            // health takes 4 seconds.
            truckContainer.currentHealth += Time.deltaTime * 10;
            imageConteiner.healthBar.GetComponent<flashBar>().needFlash = true;

            if (truckContainer.currentHealth >= truckContainer.maxHealth)
            {
                isRepair = false;
                btnRepair.SetActive(false);
                imageConteiner.healthBar.GetComponent<flashBar>().needFlash = false;

                iPressed = false;
            }
        }

        if (fineBool)
        {
            // The fine bar fills as the countdown runs. After 4 seconds over the limit the timer
            // is 6, so fillAmount is 0.4.
            fineFulles.fillAmount = 1 - timer / 10;

            // Only speeds of 61 or more count down. Dropping below resets the full 10 seconds, so
            // a fine needs 10 unbroken seconds over the limit.
            if (GetComponent<RCCCarControllerV2>().speed >= 61)
            {
                //play danger sound
                if (!GameManager.speedLimit.isPlaying)
                {
                    GameManager.speedLimit.Play();
                }

                timer -= Time.deltaTime;
                stopSignal.GetComponent<flashBar>().needFlash = true;

                // Each completed countdown costs 200 money, shows the ticket popup and restarts at
                // 10.
                if (timer <= 0)
                {
                    timer = 10;
                    GameManager.money -= 200;
                    GameManager.speedingTicket.gameObject.SetActive(true);
                    GameManager.speedingTicket.failed = true;

                }
            }
            else
            {
                //stop danger sound
                if (GameManager.speedLimit.isPlaying)
                {
                    GameManager.speedLimit.Stop();
                }

                stopSignal.GetComponent<flashBar>().needFlash = false;
                timer = 10;
            }
        }

        TextControler();
        ImageControler();
    }

    void OnTriggerEnter(Collider coll)
    {
        //first alert to fine
        if (coll.CompareTag("garage"))
        {
            // Entering a garage zone starts the fine check and switches to city audio and city
            // traffic speeds. These are switched back only when leaving a SpeedLimit zone.
            stopSignal.SetActive(true);
            fineBool = true;

            GameManager.cityBG.Play();
            GameManager.highwayBG.Stop();

            GameManager.trafficMan.UpdateSpeeds(true);
        }

        //second alert to fine
        if (coll.CompareTag("SpeedLimit"))
        {
            stopSignal.SetActive(true);
            fineBool = true;
        }

        // The refuel and repair buttons appear only if something is below its maximum. Leaving the
        // zone hides them again.
        if (coll.CompareTag("fuel"))
            if (truckContainer.fuelCurrent < truckContainer.fuelMax)
                btnRefuels.SetActive(true);

        if (coll.CompareTag("repair"))
            if (truckContainer.currentHealth < truckContainer.maxHealth)
                btnRepair.SetActive(true);

        if (coll.CompareTag("missionTaker"))
        {
            // With a mission taken, only the trigger whose cityId equals finishCity completes it.
            // Other mission triggers are ignored.
            if (truckContainer.missionTaked)
            {
                if (finishCity == coll.GetComponent<CityInfo>().cityId)
                {
                    foreach (GameObject item in GameManager.getJobObj)
                    {
                        item.SetActive(true);
                    }
                    MissionComplite();
                }
            }
            else
            {
                // Without a mission, touching a city marker records it as the start city, resets
                // the car, hides the marker and starts the selected offer through MissionSet.
                startCity = coll.GetComponent<CityInfo>().cityId;
                RCCCarControllerV2 carController = GetComponent<RCCCarControllerV2>();

                // ResetCar runs with time paused, and timeScale is put back to 1 straight after.
                Time.timeScale = 0;
                carController.ResetCar();
                Time.timeScale = 1;

                coll.gameObject.SetActive(false);
                MissionSet();
            }
        }

        if (coll.CompareTag("GetJob"))
        {
            GameManager.missionScreen.SetActive(true);
            GameManager.missionButton.enabled = true;
            // The game stays paused here until other code sets timeScale again.
            Time.timeScale = 0;
        }
    }

    void OnTriggerExit(Collider coll)
    {
        //first alert to fine
        if (coll.CompareTag("garage"))
        {
            // Leaving a garage zone stops the fine and siren but keeps the city audio and traffic
            // speeds.
            stopSignal.SetActive(false);
            fineBool = false;
            timer = 10;

            if (GameManager.speedLimit.isPlaying)
            {
                GameManager.speedLimit.Stop();
            }

        }

        //second alert to fine
        if (coll.CompareTag("SpeedLimit"))
        {
            // Leaving a SpeedLimit zone ends the fine and restores highway audio and traffic
            // speeds.
            stopSignal.SetActive(false);
            fineBool = false;
            timer = 10;

            GameManager.cityBG.Stop();
            GameManager.highwayBG.Play();

            GameManager.trafficMan.UpdateSpeeds(false);

            //stop siren
            if (GameManager.speedLimit.isPlaying)
            {
                GameManager.speedLimit.Stop();
            }
        }

        if (coll.CompareTag("fuel"))
        {
            btnRefuels.SetActive(false);
        }

        if (coll.CompareTag("repair"))
        {
            btnRepair.SetActive(false);
        }
    }

    void OnCollisionEnter(Collision coll)
    {
        // Hits within 2.5 seconds of the last counted one do no damage, so one scrape along a wall
        // counts once.
        if (_hitTimer > 0)
        {
            return;
        }

        _hitTimer = 2.5f;

        // Damage equals impact speed. A relative velocity of 20 costs 20 health and lowers any
        // held gas or brake input by 0.2.
        truckContainer.currentHealth -= coll.relativeVelocity.magnitude;

        if (gas.GetComponent<RCCUIController>().input > 0)
        {
            gas.GetComponent<RCCUIController>().input -= coll.relativeVelocity.magnitude / 100;
        }

        if (brake.GetComponent<RCCUIController>().input > 0)
        {
            brake.GetComponent<RCCUIController>().input -= coll.relativeVelocity.magnitude / 100;
        }
    }

    public void RandomizeMission()
    {

        // The city marker nearest the truck becomes the start city of every offer.
        int playerCity = 0;
        float distToCity = 100000000;

        foreach (var t in misCube)
        {
            if (Vector3.Distance(transform.position, t.position) < distToCity)
            {
                distToCity = Vector3.Distance(transform.position, t.position);
                playerCity = t.GetComponent<CityInfo>().cityId;
            }
        }

        for (int i = 0; i < misManager.Length; i++)
        {
            // Draws destinations until one differs from playerCity. A draw that shares a bigCityId
            // with an earlier offer is set to playerCity, which forces another draw, so the offers
            // go to different big cities.
            do
            {
                // With int arguments the upper bound is exclusive, so this yields 1 through
                // misCube.Length.
                misManager[i].finishCity = UnityEngine.Random.Range(1, misCube.Length + 1);

                for (int ii = 0; ii < i; ii++)
                {
                    if (misCube[misManager[i].finishCity - 1].GetComponent<CityInfo>().bigCityId == 
                        misCube[misManager[ii].finishCity - 1].GetComponent<CityInfo>().bigCityId)
                    {
                        misManager[i].finishCity = playerCity;
                    }
                }
                
            }
            while (misManager[i].finishCity == playerCity);


            string[] misNames = new[]{"PETROL",
                                    "ELECTRONICS",
                                    "FOOD",
                                    "SPARE PARTS",
                                    "CARS",
                                    "CHEMICALS",
                                    "TEXTILE",
                                    "COSMETICS" };

            // The upper bound of Random.Range for ints is exclusive, so every name can be picked.
            misManager[i].nameMission = misNames[UnityEngine.Random.Range(0, misNames.Length)];


            misManager[i].startCity = playerCity;


            // The reward is straight-line km to the destination, rolled to 80–120 %, plus 5 % per
            // capacity level, times 1000. A roll of 5 km at capacity level 2 gives 5 + 0.5 = 5.5,
            // so 5500 money.
            float dist = Vector3.Distance(transform.position, misCube[misManager[i].finishCity - 1].position) / 1000;
            dist = UnityEngine.Random.Range(dist * 0.8f, dist * 1.2f);
            misManager[i].moneyForMission = Mathf.RoundToInt((dist + dist * GameManager.stats.lvlCapacity / 20) * 1000);
        }

    }

    /// <summary>
    /// Writes the selected offer's cargo, reward, destination and distance to the HUD. An id of 4
    /// or more blanks the panel, which is how MissionComplite clears it.
    /// </summary>
    private void TextMission(int id)
    {
        if (id < 4)
        {
            textConteiner.missionText.text = misManager[id].nameMission;
            textConteiner.moneyForMissionText.text = misManager[id].moneyForMission.ToString();
            // A finishCity of 0 falls back to the first marker, so an unset offer still has a
            // marker to read.
            textConteiner.cityName.text = misCube[misManager[id].finishCity == 0 ? 0 : misManager[id].finishCity - 1].GetComponent<CityInfo>().cityName;
            textConteiner.xpForMissionText.text = (Vector3.Distance(transform.position, misCube[misManager[id].finishCity == 0 ? 0 : misManager[id].finishCity - 1].position) / 1000).ToString("0.#") + " KM";
        }
        else
        {
            textConteiner.missionText.text = "Cargo: -";
            textConteiner.moneyForMissionText.text = "-";
            textConteiner.xpForMissionText.text = string.Empty;
            textConteiner.cityName.text = string.Empty;
        }
    }

    /// <summary>
    /// Refreshes every frame: the three offer panels, upgrade prices, and the truck's current
    /// stats, money and level.
    /// </summary>
    private void TextControler()
    {
        for (int i = 0; i < 3; i++)
        {
            misManager[i].nameMissionTEXT.text = misManager[i].nameMission;
            misManager[i].moneyForMissionTEXT.text = misManager[i].moneyForMission.ToString();
            misManager[i].xpForMissionTEXT.text = (Vector3.Distance(transform.position, misCube[misManager[i].finishCity == 0 ? 0 : misManager[i].finishCity - 1].position) / 1000).ToString("0.#") + " KM";
            misManager[i].cityName.text = misCube[misManager[i].finishCity == 0 ? 0 : misManager[i].finishCity - 1].GetComponent<CityInfo>().cityName;
        }

        // The price is read at the current level, so it is the cost of the next level. From level
        // 10 on, MAX is shown instead.
        if (GameManager.stats.lvlHealth < 10)
        {
            textConteiner.countHealth.text = GameManager.upgradePrices[GameManager.stats.lvlHealth].ToString();
        }
        else
        {
            textConteiner.countHealth.text = "MAX";
        }

        if (GameManager.stats.lvlFuel < 10)
        {
            textConteiner.countFuel.text = GameManager.upgradePrices[GameManager.stats.lvlFuel].ToString();
        }
        else
        {
            textConteiner.countFuel.text = "MAX";
        }

        if (GameManager.stats.lvlSpeed < 10)
        {
            textConteiner.countSpeed.text = GameManager.upgradePrices[GameManager.stats.lvlSpeed].ToString();
        }
        else
        {
            textConteiner.countSpeed.text = "MAX";
        }

        if (GameManager.stats.lvlCapacity < 10)
        {
            textConteiner.countAccel.text = GameManager.upgradePrices[GameManager.stats.lvlCapacity].ToString();
        }
        else
        {
            textConteiner.countAccel.text = "MAX";
        }

        //truck info
        textConteiner.infoHealth.text = "Health: " + truckContainer.maxHealth;
        textConteiner.infoFuel.text = "Fuel: " + truckContainer.fuelMax;
        textConteiner.infoSpeed.text = "Max Speed: " + GetComponent<RCCCarControllerV2>().maxspeed;
        // Capacity is shown as engine torque divided by 100.
        textConteiner.infoAccel.text = "Capactity: " + GetComponent<RCCCarControllerV2>().engineTorque / 100;

        textConteiner.levelText.text = truckContainer.level.ToString();
        textConteiner.moneyCurrentText.text = GameManager.money.ToString();
    }

    private void ImageControler()
    {
        imageConteiner.healthBar.fillAmount = truckContainer.currentHealth / truckContainer.maxHealth;
        imageConteiner.fuelBar.fillAmount = truckContainer.fuelCurrent / truckContainer.fuelMax;
        imageConteiner.xpBar.fillAmount = truckContainer.xpCurrent / truckContainer.xpMax;
        if (truckContainer.missionTaked)
        {

            // The camera and cargo bar change only when the bar's visibility differs from the
            // mission state, so this runs once per mission start. It pulls the camera back to
            // distance 19, height 12 and locks the mission button.
            if (!imageConteiner.cargoHealthBar.transform.parent.gameObject.activeInHierarchy)
            {
                cam.GetComponent<RCCCarCamera>().distance = 19;
                cam.GetComponent<RCCCarCamera>().height = 12;
                cam.GetComponent<RCCCarCamera>().heightOffset = 6;

                imageConteiner.cargoHealthBar.transform.parent.gameObject.SetActive(true);
                imageConteiner.btnMiss.interactable = false;
            }

            imageConteiner.cargoHealthBar.fillAmount = carg.currentHP / carg.MaxHp;
        }
        else
        {

            // When no mission is taken, this restores the closer camera at distance 13, height 9,
            // hides the cargo bar and unlocks the mission button once.
            if (imageConteiner.cargoHealthBar.transform.parent.gameObject.activeInHierarchy)
            {
                cam.GetComponent<RCCCarCamera>().distance = 13;
                cam.GetComponent<RCCCarCamera>().height = 9;
                cam.GetComponent<RCCCarCamera>().heightOffset = 6;

                imageConteiner.cargoHealthBar.transform.parent.gameObject.SetActive(false);
                imageConteiner.btnMiss.interactable = true;
            }
        }
    }

    /// <summary>
    /// Pays XP and money for every offer marked taken and counts a moved cargo. It then clears the
    /// flags, hides all trailers and markers and shows an ad.
    /// </summary>
    private void MissionComplite()
    {
        for (int i = 0; i < misManager.Length; i++)
        {
            if (misManager[i].misTaked)
            {
                truckContainer.xpCurrent += misManager[i].xpForMission;
                GameManager.money += misManager[i].moneyForMission;
                truckContainer.movedCargo++;

                trailers[i].SetActive(true);

                TextMission(4);

                truckContainer.missionTaked = false;

                misManager[i].misTaked = false;
            }
            // Clears the flag on every offer, taken or not.
            misManager[i].misTaked = false;
        }

        foreach (GameObject item in trailers)
        {
            item.SetActive(false);
        }

        foreach (Transform item in misCube)
        {
            item.gameObject.SetActive(false);
        }

        GameManager.adMaster.ShowAd();

        Debug.Log("<color=green> MISSION COPLITE </color>");
    }

    /// <summary>
    /// Marks the offer taken and picks a trailer by cargo: CARS uses trailers[2], PETROL and
    /// CHEMICALS use trailers[1], everything else uses trailers[0]. The trailer is stopped and its
    /// cargo HP refilled before missionTaked is set.
    /// </summary>
    public void missionGiver(int mission, int city)
    {
        misManager[mission].misTaked = true;
        misManager[mission].locationId = city;

        if (misManager[mission].nameMission == "CARS")
        {
            trailers[2].SetActive(true);
            trailers[2].GetComponent<Rigidbody>().velocity *= 0;
            carg = trailers[2].GetComponent<CargoManager>();
        }
        else if (misManager[mission].nameMission == "PETROL" ||
            misManager[mission].nameMission == "CHEMICALS")
        {
            trailers[1].SetActive(true);
            trailers[1].GetComponent<Rigidbody>().velocity *= 0;
            carg = trailers[1].GetComponent<CargoManager>();
        }
        else
        {
            trailers[0].SetActive(true);
            trailers[0].GetComponent<Rigidbody>().velocity *= 0;
            carg = trailers[0].GetComponent<CargoManager>();
        }
        carg.currentHP = carg.MaxHp;
        truckContainer.missionTaked = true;
        TextMission(mission);
    }

    public void SetVariables()
    {
        // Health and fuel gain 20 per upgrade level and max speed gains 5. For example,
        // startHealth 100 at health level 3 gives 160, and both tanks are refilled.
        truckContainer.maxHealth = truckContainer.startHealth + 20 * GameManager.stats.lvlHealth;
        truckContainer.currentHealth = truckContainer.maxHealth;

        truckContainer.fuelMax = truckContainer.startFuel + 20 * GameManager.stats.lvlFuel;
        truckContainer.fuelCurrent = truckContainer.fuelMax;

        GetComponent<RCCCarControllerV2>().maxspeed = truckContainer.startSpeed + 5 * GameManager.stats.lvlSpeed;

        GameManager.lightButton.ChangeLight(lightId);
    }

    /// <summary>
    /// Abandons the mission without reward. Job objects return, trailers and markers are hidden,
    /// flags are cleared and misId goes back to 0.
    /// </summary>
    public void dissmis()
    {
        foreach (var item in GameManager.getJobObj)
        {
            item.SetActive(true);
        }

        foreach (var item in trailers)
        {
            item.SetActive(false);

        }

        for (int i = 0; i < misManager.Length; i++)
        {
            misManager[i].misTaked = false;
        }

        foreach (var item in misCube)
        {
            item.gameObject.SetActive(false);
        }
        truckContainer.misId = 0;
        truckContainer.missionTaked = false;

    }

    /// <summary>
    /// True buys a refuel for 1000 and false a repair for 1500. Nothing happens if one is already
    /// running or money is short. Update does the actual filling.
    /// </summary>
    public void ReSpawn(bool fuel)
    {
        if (fuel)
        {
            if (!iPressed && GameManager.money >= 1000)
            {
                GameManager.money -= 1000;
                isRefuels = true;
                iPressed = true;
            }
        }
        else
        {
            if (!iPressed && GameManager.money >= 1500)
            {
                GameManager.money -= 1500;
                isRepair = true;
                iPressed = true;
            }
        }
    }

    /// <summary>
    /// The argument selects the stat: 1 health, 2 fuel, 3 speed, 4 capacity. A purchase pays the
    /// price at the current level, raises the level by one, reapplies the stat, saves, and copies
    /// the level into the matching plp panel.
    /// </summary>
    public void Upgrade(int i)
    {

        // The level cap is checked before the price lookup, so a maxed level reads no price.
        if (i == 1 &&
            GameManager.stats.lvlHealth < 10 &&
            GameManager.money >= GameManager.upgradePrices[GameManager.stats.lvlHealth])
        {
            GameManager.money -= GameManager.upgradePrices[GameManager.stats.lvlHealth];
            GameManager.stats.lvlHealth++;
            truckContainer.maxHealth = truckContainer.startHealth + 20 * GameManager.stats.lvlHealth;
            truckContainer.currentHealth = truckContainer.maxHealth;
            GameManager.SavePlayerPrefs();
            truckContainer.plp[0].lvlSusla = GameManager.stats.lvlHealth;
        }
        if (i == 2 &&
            GameManager.stats.lvlFuel < 10 &&
            GameManager.money >= GameManager.upgradePrices[GameManager.stats.lvlFuel])
        {
            GameManager.money -= GameManager.upgradePrices[GameManager.stats.lvlFuel];
            GameManager.stats.lvlFuel++;
            truckContainer.fuelMax = truckContainer.startFuel + 20 * GameManager.stats.lvlFuel;
            truckContainer.fuelCurrent = truckContainer.fuelMax;
            GameManager.SavePlayerPrefs();
            truckContainer.plp[1].lvlSusla = GameManager.stats.lvlFuel;
        }
        if (i == 3 &&
            GameManager.stats.lvlSpeed < 10 &&
            GameManager.money >= GameManager.upgradePrices[GameManager.stats.lvlSpeed])
        {
            GameManager.money -= GameManager.upgradePrices[GameManager.stats.lvlSpeed];
            GameManager.stats.lvlSpeed++;
            GetComponent<RCCCarControllerV2>().maxspeed = truckContainer.startSpeed + 5 * GameManager.stats.lvlSpeed;
            GameManager.SavePlayerPrefs();
            truckContainer.plp[2].lvlSusla = GameManager.stats.lvlSpeed;
        }
        if (i == 4 &&
            GameManager.stats.lvlCapacity < 10 &&
            GameManager.money >= GameManager.upgradePrices[GameManager.stats.lvlCapacity])
        {
            GameManager.money -= GameManager.upgradePrices[GameManager.stats.lvlCapacity];
            // Capacity changes no stat here. RandomizeMission reads it when computing rewards.
            GameManager.stats.lvlCapacity++;
            GameManager.SavePlayerPrefs();
            truckContainer.plp[3].lvlSusla = GameManager.stats.lvlCapacity;
        }
    }

    /// <summary>
    /// Turns every light off, advances through three modes with 2 wrapping to 0, and turns the
    /// selected one on.
    /// </summary>
    public void LightsController()
    {
        foreach (var item in lights)
        {
            item.SetActive(false);
        }
        lightId++;

        if (lightId > 2)
        {
            lightId = 0;
        }

        lights[lightId].SetActive(true);
        GameManager.lightButton.ChangeLight(lightId);
    }

    /// <summary>
    /// Finds the marker nearest the truck. Each time a closer one turns up, all markers go back to
    /// startPos hidden and that one is shown at the active truck's position, so only the nearest
    /// stays active. The argument is stored as the selected offer.
    /// </summary>
    public void MissionSearch(int id)
    {
        distToCube = 1000000000;

        for (int i = 0; i < misCube.Length; i++)
        {
            if (Vector3.Distance(transform.position, misCube[i].position) < distToCube)
            {
                distToCube = Vector3.Distance(transform.position, misCube[i].position);

                foreach (var t in misCube)
                {
                    t.gameObject.SetActive(false);
                    t.position = t.GetComponent<CityInfo>().startPos;
                }

                misCube[i].gameObject.SetActive(true);
                misCube[i].position = GameManager.truckChanger[GameManager.idTruck].transform.position;

                truckContainer.misId = id;
            }
        }
    }

    /// <summary>
    /// Starts offer misId: records its destination, hands it to missionGiver, fills the map with
    /// route distances and big-city ids, and shows the destination marker.
    /// </summary>
    public void MissionSet()
    {

        finishCity = misManager[truckContainer.misId].finishCity;
        missionGiver(truckContainer.misId, finishCity);

        // startCity and finishCity are 1-based, so both must be nonzero before this runs.
        // RandomizeMission sets them.
        var _cityInfoStart = misCube[misManager[truckContainer.misId].startCity - 1].GetComponent<CityInfo>();
        var _cityInfoFinish = misCube[misManager[truckContainer.misId].finishCity - 1].GetComponent<CityInfo>();

        var _cityInfoCentredStart = _cityInfoStart;

        // Looks for another marker in the start marker's big city. The last such one in misCube
        // order becomes the point the total distance is measured from; otherwise the start marker
        // is used.
        foreach (var cityC in misCube)
        {
            if (cityC.GetComponent<CityInfo>() != _cityInfoStart &&
                cityC.GetComponent<CityInfo>().bigCityId == _cityInfoStart.bigCityId)
            {
                _cityInfoCentredStart = cityC.GetComponent<CityInfo>();
            }
        }

        GameManager.mapMaster.distAll = Vector3.Distance(_cityInfoCentredStart.transform.position, _cityInfoFinish.transform.position);
        GameManager.mapMaster.distLeft = Vector3.Distance(this.transform.position, _cityInfoFinish.transform.position);
        GameManager.mapMaster.startCity = _cityInfoStart.bigCityId;
        GameManager.mapMaster.finishCity = _cityInfoFinish.bigCityId;

        misCube[finishCity - 1].gameObject.SetActive(true);
    }
}
