/*
 * Plays the game end to end through Game.Run command strings (click, goto, drive, wait, key), then
 * checks money, truck state, saved preferences and UI text on the scene's objects. Each test
 * starts from Begin, which wipes PlayerPrefs, seeds Random with 1 and loads a scene, so every test
 * starts with no save and the same random sequence. The static helpers look up the live GControler
 * and the current truck's TruckManager on every use, so they follow a scene reload or a change of
 * truck. Printed captures console output around an action, for effects that are only logged.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share one engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of the game, played through the scenes as the example builds them.</summary>
public class JobTests
{
    /// <summary>
    /// This is looked up on every use because a reload replaces the controller (see
    /// NewGameResetsInPlaceAndLoadGameReloads). FindObjectOfType returns the first match on an
    /// active object.
    /// </summary>
    static GControler gc => UnityEngine.Object.FindObjectOfType<GControler>();
    /// <summary>
    /// The truck in use is the truckChanger entry at idTruck, so once buyCar sets idTruck to 1,
    /// this returns the second truck's manager.
    /// </summary>
    static TruckManager tm => gc.truckChanger[gc.idTruck].GetComponent<TruckManager>();
    /// <summary>
    /// Unlike GameObject.Find, this also matches inactive objects. First throws when no name
    /// matches, which fails the test.
    /// </summary>
    static GameObject Obj(string name) => SceneManager.objects.First(g => g.name == name);
    static string TextOf(string name) => Obj(name).GetComponent<Text>().text;

    /// <summary>
    /// Commands run in order, and each output string is dropped. UpgradesPayRaiseAndStopAtMax reads
    /// one directly.
    /// </summary>
    static void Run(params string[] lines)
    {
        foreach (string line in lines) Game.Run(line);
    }

    // A fresh player: no save, the given scene loaded and one frame run.
    static void Begin(int scene)
    {
        PlayerPrefs.DeleteAll();
        // A fixed seed makes every UnityEngine.Random draw repeat the same sequence, so offers and
        // traffic are the same each run.
        UnityEngine.Random.InitState(1);
        Game.Start(scene);
        Run("wait 0.05");
    }

    // A fresh player in the game scene, past the tutorial and driving.
    static void Play()
    {
        Begin(1);
        // Argument 1 unpauses: timeScale goes back to 1 and the steering wheel texture returns, as
        // PauseStopsTimeAndHidesTheWheel checks.
        Run("click GameControler PauseUnpause 1");
    }

    // Takes offer n at the job point; returns its destination cube.
    static Transform TakeMission(int n)
    {
        // RandomizeMissions rolls fresh offers before missionSearch picks one. finishCity counts
        // from 1 while misCube counts from 0, so finishCity 3 is misCube[2].
        Run("goto JobPoint", "click GameControler RandomizeMissions", "click GameControler missionSearch " + n, "wait 0.1");
        return tm.misCube[tm.misManager[n].finishCity - 1];
    }

    static string Printed(Action play)
    {
        // The old writer is restored in finally, so a failing action can't leave later output
        // going into this buffer.
        TextWriter was = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { play(); } finally { Console.SetOut(was); }
        return text.ToString();
    }

    [Fact]
    public void MenuStartStoresFromMenuAndOpensTheGame()
    {
        Begin(0);
        Run("click Menu START");
        Assert.Equal(1, PlayerPrefs.GetInt("FromMenu"));
        Assert.NotNull(gc);
    }

    [Fact]
    public void FirstStartFromMenuPausesWithTutorialAnd900()
    {
        Begin(0);
        Run("click Menu START");
        // 900 is the starting money that the other tests count from.
        Assert.Equal(900, gc.money);
        Assert.Equal(0, Time.timeScale);
        Assert.True(gc.startCanvas.activeSelf && gc.tutor.activeSelf && gc.controlScreen.activeSelf);
        // With no save yet, the load button stays disabled.
        Assert.False(gc.loadGameButton.interactable);
    }

    [Fact]
    public void SaveAndContinueRestoresMoneyLevelsAndPose()
    {
        Play();
        // upgStats 2 is the fuel upgrade, costing 200 at level 0, so 900 becomes 700. Driving 50
        // for 1 s moves the truck off its start so the saved pose is distinct.
        Run("click GameControler upgStats 2", "drive 50", "wait 1", "drive 0");
        Vector3 pose = gc.truckChanger[0].transform.position;
        // LoadMenu and then START reload from the save, which must bring back the money, the level
        // and the pose.
        Run("click GameControler LoadMenu", "click Menu START");
        Assert.Equal(700, gc.money);
        Assert.Equal(1, gc.stats.lvlFuel);
        Assert.Equal(120, tm.truckContainer.fuelMax);
        Assert.Equal(pose.z, gc.truckChanger[0].transform.position.z, 2);
        // The restored truck is placed 1.5 units above its saved height, while z comes back to two
        // decimals.
        Assert.Equal(pose.y + 1.5f, gc.truckChanger[0].transform.position.y, 2);
        Assert.True(gc.loadGameButton.interactable);
    }

    [Fact]
    public void BoughtTruckIsRestoredFreeAndEnablesLoad()
    {
        Play();
        gc.money = 3000;
        // arrowControl true steps the shop to the next truck, and buyCar pays for it and sets
        // idTruck to 1.
        Run("click Shop arrowControl true", "click GameControler buyCar", "drive 50", "wait 1", "drive 0");
        Vector3 pose = gc.truckChanger[1].transform.position;
        Run("click GameControler LoadMenu", "click Menu START");
        Assert.Equal(1, gc.idTruck);
        Assert.Equal(pose.z, gc.truckChanger[1].transform.position.z, 2);
        Assert.True(gc.truckChanger[1].activeSelf && !gc.truckChanger[0].activeSelf);
        // The bought truck is listed at price 0 after reloading, so it can't be charged twice.
        Assert.Equal(0, gc.trShop.truckShop[1].Price);
        Assert.True(gc.loadGameButton.interactable);
    }

    [Fact]
    public void NewGameResetsInPlaceAndLoadGameReloads()
    {
        Play();
        gc.money = 5000;
        // 5000 covers the health upgrade and the 1500 truck. NewGameButton must undo both while
        // keeping the same scene.
        Run("click GameControler upgStats 1", "click Shop arrowControl true", "click GameControler buyCar", "click GameControler NewGameButton", "wait 0.05");
        Assert.Equal(900, gc.money);
        Assert.Equal(0, gc.stats.lvlHealth);
        Assert.True(gc.idTruck == 0 && gc.truckChanger[0].activeSelf);
        Assert.Equal(1500, gc.trShop.truckShop[1].Price);
        GControler before = gc;
        gc.money = 5000;
        // Pressing the 0 key reloads from the save, which NewGame left at 900 with the truck
        // unsold, so this second purchase is lost and a new controller appears.
        Run("click GameControler buyCar", "key Alpha0");
        Assert.NotSame(before, gc);
        Assert.Equal(900, gc.money);
        Assert.Equal(1500, gc.trShop.truckShop[1].Price);
    }

    [Fact]
    public void OffersGoToThreeBigCitiesAwayFromThePlayerWithAnyCargo()
    {
        Play();
        // Capacity level 4 stays set for all 100 rounds, and the test expects all 8 cargo names to
        // turn up.
        gc.stats.lvlCapacity = 4;
        var names = new System.Collections.Generic.HashSet<string>();
        for (int round = 0; round < 100; round++)
        {
            gc.RandomizeMissions();
            // Each offer's destination cube carries a bigCityId. Three offers must name three
            // different big cities, none with id 0.
            var bigs = tm.misManager.Select(m => tm.misCube[m.finishCity - 1].GetComponent<CityInfo>().bigCityId).ToList();
            Assert.Equal(3, bigs.Distinct().Count());
            Assert.DoesNotContain(0, bigs);
            foreach (var m in tm.misManager)
            {
                names.Add(m.nameMission);
                float km = Vector3.Distance(tm.transform.position, tm.misCube[m.finishCity - 1].position) / 1000;
                // Pay is km × 1000 × 1.2 times a factor from 0.8 to 1.2, with 1 of slack for
                // rounding: a 10 km job must pay between 9599 and 14401.
                Assert.InRange(m.moneyForMission, km * 0.8f * 1.2f * 1000 - 1, km * 1.2f * 1.2f * 1000 + 1);
            }
        }
        Assert.Equal(8, names.Count);
        Run("click MissionScreen SetActive true");
        // Opening the mission screen fills the third row, Offer2, from misManager[2].
        Assert.Equal(tm.misManager[2].nameMission, TextOf("Offer2Cargo"));
    }

    [Fact]
    public void TakingAMissionAttachesTheTrailerAndTurnsOnTheHud()
    {
        Play();
        Transform city = TakeMission(1);
        Run("click MissionScreen SetActive false", "click MissionScreen SetActive true", "wait 0.1");
        string cargo = tm.misManager[1].nameMission;
        // The trailer index follows the cargo: CARS uses 2, PETROL and CHEMICALS use 1, and
        // anything else uses 0.
        int trailer = cargo == "CARS" ? 2 : cargo == "PETROL" || cargo == "CHEMICALS" ? 1 : 0;
        Assert.True(tm.trailers[trailer].activeSelf);
        Assert.True(city.gameObject.activeSelf);
        Assert.Equal(city.GetComponent<CityInfo>().bigCityId, gc.mapMaster.finishCity);
        Assert.Equal(city.GetComponent<CityInfo>().cityName, gc.missText.text);
        Assert.True(gc.targetArrow.gameObject.activeSelf && gc.mapButton.activeSelf);
        Assert.True(Obj("CurrentMission").activeSelf && !Obj("ChooseScreen").activeSelf);
        // Distance is shown in km with at most one decimal, so 12345 units reads "12.3 KM".
        Assert.Equal((Vector3.Distance(tm.transform.position, city.position) / 1000).ToString("0.#") + " KM", TextOf("MissionKm"));
    }

    [Fact]
    public void DeliveringPaysAndClearsTheMission()
    {
        Play();
        Transform city = TakeMission(0);
        int reward = tm.misManager[0].moneyForMission;
        // The ad request after a delivery is only printed, so it is checked through captured
        // output.
        string said = Printed(() => Run("goto " + city.name, "wait 0.1"));
        Assert.Equal(900 + reward, gc.money);
        // One delivery gives 100 xp and counts one moved cargo.
        Assert.Equal(100, tm.truckContainer.xpCurrent);
        Assert.Equal(1, tm.truckContainer.movedCargo);
        Assert.True(tm.trailers.All(t => !t.activeSelf) && tm.misCube.All(c => !c.gameObject.activeSelf));
        Assert.True(gc.getJobObj[0].activeSelf);
        Assert.Contains("Ad requested", said);
        Assert.Equal("CLICK HERE", gc.missText.text);
    }

    [Fact]
    public void CancellingChargesThePenaltyItShows()
    {
        Play();
        TakeMission(0);
        // The penalty is half the reward by integer division, so a 1235 reward costs 617.
        int penalty = tm.misManager[0].moneyForMission / 2;
        Run("click GameControler CancelMissionButton");
        Assert.Equal("MISSION FAILED \n PENALITY: " + penalty, gc.mf.GetComponent<Text>().text);
        Assert.Equal(900 - penalty, gc.money);
        Assert.False(tm.truckContainer.missionTaked);
    }

    [Fact]
    public void JobPointOpensTheMissionScreenAndPauses()
    {
        Play();
        Run("goto JobPoint");
        Assert.True(gc.missionScreen.activeSelf && Obj("ChooseScreen").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void HitsAndDrivingWearTheTruckUntilItDies()
    {
        Play();
        Run("goto Rock", "wait 0.1");
        // The hit leaves health at 100 − 50/3.6 ≈ 86.1, and the trip to the rock has already used
        // fuel.
        Assert.Equal(100 - 50 / 3.6f, tm.truckContainer.currentHealth, 1);
        Assert.True(tm.truckContainer.fuelCurrent < 100);
        // Reversing for a second and driving forward for 1.2 s must not cause more damage.
        Run("drive -50", "wait 1", "drive 50", "wait 1.2");
        Assert.Equal(100 - 50 / 3.6f, tm.truckContainer.currentHealth, 1);
        // A hit at 400 costs 400/3.6 ≈ 111, more than the ≈ 86 left, so the death window opens and
        // time stops.
        Run("drive -50", "wait 3", "drive 400", "wait 0.5");
        Assert.True(tm.deathWindow.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RescueAndReplayBringTheTruckBack()
    {
        Play();
        // A 90° yaw is saved first so that Replay can be seen restoring the saved rotation.
        gc.truckChanger[0].transform.rotation = Quaternion.Euler(0, 90, 0);
        gc.SavePlayerPrefs();
        Run("goto Rock", "drive 0");
        gc.money = 400;
        // With 400 money, Rescue does nothing: no charge and no loading screen.
        Run("click GameControler Rescue");
        Assert.Equal(400, gc.money);
        Assert.False(gc.loading.activeSelf);
        gc.money = 600;
        tm.truckContainer.currentHealth = 0;
        // With 600 money and health 0, Rescue costs 500, shows the loading screen and moves the
        // truck to z 32153.
        Run("wait 0.1", "click GameControler Rescue");
        Assert.Equal(100, gc.money);
        Assert.True(gc.loading.activeSelf);
        Assert.Equal(32153, gc.truckChanger[0].transform.position.z, 1);
        // Replay returns to the saved pose, resumes time and refills health. The loading screen is
        // still up after 1 s and gone after 2.1 s.
        Run("click GameControler Replay", "wait 1");
        Assert.Equal(90, gc.truckChanger[0].transform.eulerAngles.y, 1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(100, tm.truckContainer.currentHealth);
        Assert.True(gc.loading.activeSelf);
        Run("wait 1.1");
        Assert.False(gc.loading.activeSelf);
    }

    [Fact]
    public void TrailerHitDamagesTheCargoAndCharges()
    {
        Play();
        TakeMission(0);
        // Hitting the rock at 30 with a trailer harms the cargo by 30/3.6 ≈ 8.3 and charges 200,
        // which takes 900 to 700 without ending the run.
        Run("click MissionScreen SetActive false", "goto Rock", "drive 30", "wait 2");
        CargoManager cargo = tm.trailers.First(t => t.activeSelf).GetComponent<CargoManager>();
        Assert.Equal(100 - 30 / 3.6f, cargo.currentHP, 1);
        Assert.Equal(700, gc.money);
        Assert.True(gc.cargoDamageObj.gameObject.activeSelf);
        Assert.False(tm.deathWindow.activeSelf);
        // With only 100 money the cargo charge can't be paid, and the death window opens instead.
        gc.money = 100;
        gc.CargoDamaged();
        Assert.True(tm.deathWindow.activeSelf);
    }

    [Fact]
    public void CargoIsChargedOnlyDuringAMission()
    {
        Play();
        // Without a mission, CargoDamaged neither charges money nor shows the notice.
        gc.CargoDamaged();
        Assert.Equal(900, gc.money);
        Assert.False(gc.cargoDamageObj.gameObject.activeSelf);
    }

    [Fact]
    public void RefuellingFillsTheTankOneServiceAtATime()
    {
        Play();
        gc.money = 5000;
        // Driving for 40 s burns fuel, so the station has room to fill.
        Run("drive 50", "wait 40", "goto FuelStation");
        Assert.True(tm.btnRefuels.activeSelf);
        // reSpawn true is the 1000 refuel. reSpawn false is the repair, which charges nothing here
        // at the fuel station.
        Run("click GameControler reSpawn true", "click GameControler reSpawn false");
        Assert.Equal(4000, gc.money);
        float fuel = tm.truckContainer.fuelCurrent;
        Image bar = tm.imageConteiner.fuelBar;
        float least = 1;
        // Over 24 frames of 0.05 s, the bar's green may change by at most 0.1 per frame, so the
        // flash is gradual. Its lowest point must reach the green of colorFlash.
        for (int frame = 0; frame < 24; frame++)
        {
            float g = bar.color.g;
            Run("wait 0.05");
            Assert.InRange(bar.color.g, g - 0.1f, g + 0.1f);
            least = Math.Min(least, bar.color.g);
        }
        Assert.Equal(bar.GetComponent<flashBar>().colorFlash.g, least, 1);
        // 24 × 0.05 = 1.2 s of refuelling adds 6 × 1.2 = 7.2 fuel, which is 6 units a second.
        Assert.Equal(fuel + 6 * 1.2f, tm.truckContainer.fuelCurrent, 1);
        Run("wait 3");
        // After 3 s more the service has ended: the button is hidden and the bar's green is back
        // at 1.
        Assert.False(tm.isRefuels || tm.btnRefuels.activeSelf);
        Assert.Equal(1, bar.color.g);
        // Once the first refuel is over, a second one is allowed and costs another 1000.
        Run("click GameControler reSpawn true");
        Assert.Equal(3000, gc.money);
    }

    [Fact]
    public void RepairAddsTenHealthASecond()
    {
        Play();
        gc.money = 1400;
        // Repair costs 1500. At 1400 the button shows but nothing is charged.
        Run("goto Rock", "goto RepairShop", "click GameControler reSpawn false");
        Assert.True(tm.btnRepair.activeSelf);
        Assert.Equal(1400, gc.money);
        gc.money = 1500;
        Run("click GameControler reSpawn false");
        Assert.Equal(0, gc.money);
        float health = tm.truckContainer.currentHealth;
        Run("wait 1");
        // Repair adds 10 health a second, and the rock hit left room for it.
        Assert.Equal(health + 10, tm.truckContainer.currentHealth, 1);
    }

    [Fact]
    public void SpeedingInTownIsFinedEveryTenSeconds()
    {
        Play();
        Run("goto CityCentre");
        // Entering town switches to city music, shows the stop sign and shrinks the traffic
        // collider from 250 to 150.
        Assert.True(gc.cityBG.isPlaying && !gc.highwayBG.isPlaying && tm.stopSignal.activeSelf);
        Assert.Equal(150, gc.trafficMan.trafficCollider.radius);
        // Dropping to 50 restarts the count. There is no fine at 9.5 s into the second stretch but
        // there is one at 10.1 s, so the first 5 s of speeding don't count.
        Run("drive 70", "wait 5", "drive 50", "wait 0.1", "drive 70", "wait 9.5");
        Assert.True(gc.speedLimit.isPlaying);
        Assert.Equal(900, gc.money);
        Run("wait 0.6");
        Assert.Equal(700, gc.money);
        Assert.True(gc.speedingTicket.gameObject.activeSelf);
        // Each further 10 s of speeding costs another 200.
        Run("wait 10");
        Assert.Equal(500, gc.money);
        Run("goto FuelStation");
        Assert.True(gc.highwayBG.isPlaying && !gc.cityBG.isPlaying && !gc.speedLimit.isPlaying);
        Assert.Equal(250, gc.trafficMan.trafficCollider.radius);
    }

    [Fact]
    public void UpgradesPayRaiseAndStopAtMax()
    {
        Play();
        gc.money = 100000;
        // Three first-level upgrades cost 600 together. Health takes maxHealth from 100 to 120.
        Run("click Garage SetActive true", "click GameControler upgStats 1", "click GameControler upgStats 3", "click GameControler upgStats 4", "wait 0.1");
        Assert.Equal(100000 - 600, gc.money);
        Assert.Equal(120, tm.truckContainer.maxHealth);
        Assert.Equal(95, gc.truckChanger[0].GetComponent<RCCCarControllerV2>().maxspeed);
        Assert.Equal("LEVEL 2", TextOf("HealthRowLevel"));
        // After one level the row reads LEVEL 2 with a next price of 300, and only its first icon
        // shows the grade sprite.
        Assert.Equal("300", TextOf("HealthRowPrice"));
        Assert.Equal("grade", Obj("HealthRowIcon0").GetComponent<Image>().sprite.name);
        Assert.Null(Obj("HealthRowIcon1").GetComponent<Image>().sprite);
        // Ten clicks take fuel to level 10. At that level the row reads MAX, the button is
        // disabled, and an eleventh click returns empty output and charges nothing.
        for (int i = 0; i < 10; i++) Run("click GameControler upgStats 2");
        Run("wait 0.1", "wait 0.1");
        Assert.Equal(10, gc.stats.lvlFuel);
        Assert.Equal("MAX", TextOf("FuelRowLevel"));
        Assert.False(gc.fu.upgButton.interactable);
        int money = gc.money;
        Assert.Equal("", Game.Run("click GameControler upgStats 2"));
        Assert.Equal(money, gc.money);
        gc.money = 100;
        // At 100 money the health upgrade is refused and the level stays 1.
        Run("click GameControler upgStats 1");
        Assert.Equal(1, gc.stats.lvlHealth);
    }

    [Fact]
    public void ShopBrowsesAndBuysTheTruckWithTheMission()
    {
        Play();
        Run("click Garage SetActive true", "wait 0.1", "click Shop arrowControl false", "wait 0.1");
        Assert.Equal("TITAN", TextOf("ShopName"));
        Assert.True(Obj("BuyButton").activeSelf && !Obj("GoButton").activeSelf);
        Run("click Shop arrowControl true", "click Shop arrowControl true");
        Assert.Equal("TITAN", TextOf("ShopName"));
        // With 900 money the 1500 truck can't be bought, so idTruck stays 0.
        Run("click GameControler buyCar");
        Assert.Equal(0, gc.idTruck);
        Transform city = TakeMission(2);
        int reward = tm.misManager[2].moneyForMission;
        // Passing Node0 spawns traffic, which the purchase below must clear.
        Run("goto FuelStation", "goto Node0");
        Assert.Contains(gc.trafficMan.carPool, c => c.activeSelf);
        gc.money = 3000;
        Vector3 pose = gc.truckChanger[0].transform.position;
        Run("click GameControler buyCar");
        Assert.Equal(1, gc.idTruck);
        Assert.Equal(1, gc.boughtTruck);
        // A purchase mid-mission costs 1500 plus a tenth of the reward: with 3000 and a 1234
        // reward, money ends at 3000 − 1500 − 123 = 1377. The new truck takes the old pose and
        // keeps the mission.
        Assert.Equal(1500 - reward / 10, gc.money);
        Assert.Equal(pose, gc.truckChanger[1].transform.position);
        Assert.True(tm.truckContainer.missionTaked && city.gameObject.activeSelf);
        Assert.DoesNotContain(gc.trafficMan.carPool, c => c.activeSelf);
        Run("goto " + city.name);
        Assert.Equal(1500 - reward / 10 + reward, gc.money);
    }

    [Fact]
    public void BuyingFromTheMenuOpensTheGame()
    {
        Begin(0);
        Run("click Menu START");
        GControler menuGame = gc;
        // At the first start from the menu, buyCar reloads the game, clears FromMenu and leaves
        // time running.
        Run("click GameControler buyCar");
        Assert.NotSame(menuGame, gc);
        Assert.Equal(0, PlayerPrefs.GetInt("FromMenu"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LightsStepThroughThreeAndTheButtonFollows()
    {
        Play();
        // Two presses go from light 0 to light 2, and a third wraps back to 0. The LightOff and
        // LightHigh icons follow.
        Run("click GameControler lightChanger", "click GameControler lightChanger");
        Assert.True(tm.lights[2].activeSelf && !tm.lights[0].activeSelf);
        Assert.True(Obj("LightHigh").activeSelf && !Obj("LightOff").activeSelf);
        Run("click GameControler lightChanger");
        Assert.True(tm.lights[0].activeSelf && Obj("LightOff").activeSelf && !Obj("LightHigh").activeSelf);
    }

    [Fact]
    public void ControlsAreSetOnTheTruckAndSaved()
    {
        Play();
        var car = gc.truckChanger[0].GetComponent<RCCCarControllerV2>();
        // Control 1 steers by accelerometer, 2 by wheel, and 3 clears both. 7 is out of range and
        // must leave 3 set and saved.
        Run("click GameControler ChangeControl 1");
        Assert.True(car.useAccelerometerForSteer && !car.steeringWheelControl);
        Run("click GameControler ChangeControl 2");
        Assert.True(!car.useAccelerometerForSteer && car.steeringWheelControl);
        Run("click GameControler ChangeControl 3", "click GameControler ChangeControl 7");
        Assert.True(!car.useAccelerometerForSteer && !car.steeringWheelControl);
        Assert.Equal(3, PlayerPrefs.GetInt("Controls"));
    }

    [Fact]
    public void PauseStopsTimeAndHidesTheWheel()
    {
        Play();
        var car = gc.truckChanger[0].GetComponent<RCCCarControllerV2>();
        Run("click GameControler PauseUnpause 0");
        // Pausing also removes the steering wheel texture, and unpausing puts gc.steer back.
        Assert.True(Time.timeScale == 0 && car.steeringWheelTexture == null);
        Run("click GameControler PauseUnpause 1");
        Assert.True(Time.timeScale == 1 && car.steeringWheelTexture == gc.steer);
    }

    [Fact]
    public void TrafficSpawnsHiddenDrivesNodeToNodeAndLeaves()
    {
        Play();
        Run("goto Rock", "drive 50");
        GameObject car = null;
        // Up to 400 frames (20 s) are allowed for the first car to spawn.
        for (int i = 0; i < 400 && car == null; i++)
        {
            Run("wait 0.05");
            car = gc.trafficMan.carPool.FirstOrDefault(c => c.activeSelf);
        }
        // A new car starts with its renderer off and is visible after 1.5 s.
        Assert.False(car.GetComponent<MeshRenderer>().enabled);
        Run("drive 0", "wait 1.5");
        Assert.True(car.GetComponent<MeshRenderer>().enabled);
        Transform node = car.GetComponent<AI>().curNode;
        float before = Vector3.Distance(car.transform.position, node.position);
        Quaternion wheel = car.GetComponentsInChildren<TrafficWheelRotator>()[0].transform.localRotation;
        Run("wait 0.5");
        // Progress means getting nearer to curNode or having moved on to another node.
        Assert.True(Vector3.Distance(car.transform.position, node.position) < before || car.GetComponent<AI>().curNode != node);
        Assert.NotEqual(wheel, car.GetComponentsInChildren<TrafficWheelRotator>()[0].transform.localRotation);
        // Cars lifted off the truck's level are removed and free their place in the pool.
        int lifted = 0;
        // Over 600 frames every active car is raised 20 units a frame. More lifts than pool slots
        // shows that freed slots were filled again.
        for (int i = 0; i < 600; i++)
        {
            foreach (GameObject c in gc.trafficMan.carPool.Where(c => c.activeSelf)) { c.transform.position += Vector3.up * 20; lifted++; }
            Run("wait 0.05");
        }
        Assert.True(lifted > gc.trafficMan.carPool.Length, lifted.ToString());
        // Going to Lakeside must leave no car active.
        Run("goto Lakeside");
        Assert.DoesNotContain(gc.trafficMan.carPool, c => c.activeSelf);
    }

    [Fact]
    public void HudFollowsTheTruckAndTheMission()
    {
        Play();
        Assert.Equal("900", TextOf("Money"));
        // The hidden button's image and the node markers are not drawn.
        Assert.False(Obj("HiddenButton").GetComponent<Image>().enabled);
        Assert.False(Obj("Node0").GetComponent<MeshRenderer>().enabled);
        // OpenLink only prints the address it opens.
        Assert.Contains("Opening https://", Printed(() => Run("click LinkButton OpenLink")));
        Run("click Horn OnPointerDown");
        Assert.True(Obj("Horn").GetComponent<AudioSource>().isPlaying);
        Run("click Horn OnPointerUp");
        Assert.False(Obj("Horn").GetComponent<AudioSource>().isPlaying);
        Transform city = TakeMission(0);
        Run("click MissionScreen SetActive false", "drive 50", "wait 1");
        Vector3 truck = gc.truckChanger[0].transform.position;
        // The map plane follows the truck's x within one unit.
        Assert.InRange(gc.plane.transform.position.x, truck.x - 1, truck.x + 1);
        Vector3 to = city.position - gc.targetArrow.transform.position;
        // Arrow yaw is atan2(x, z) in degrees, folded into 0–360: a target at x −1, z 0 gives −90
        // + 360 = 270.
        Assert.Equal((Math.Atan2(to.x, to.z) * 180 / Math.PI + 360) % 360, gc.targetArrow.transform.eulerAngles.y, 0);
        float proc = gc.mapMaster.distLeft / gc.mapMaster.distAll;
        Vector3 start = gc.mapMaster.cities[gc.mapMaster.startCity].localPosition, end = gc.mapMaster.cities[gc.mapMaster.finishCity].localPosition;
        // The player mark sits between the two cities by distLeft/distAll: 1 is at the start, 0 at
        // the finish, and 0.25 is a quarter of the way back from the finish.
        Assert.Equal((start - end).y * proc + end.y, gc.mapMaster.playerMark.localPosition.y, 2);
        Run("click GameControler CancelMissionButton", "wait 1.5");
        // 1.5 s after cancelling, the failure notice has slid above 50. 4 s later it is gone and
        // the money text matches again.
        Assert.True(gc.mf.GetComponent<RectTransform>().anchoredPosition.y > 50);
        Run("wait 4");
        Assert.False(gc.mf.gameObject.activeSelf);
        Assert.Equal(gc.money.ToString(), TextOf("Money"));
    }
}
