/*
 * Drives level scenes through the host's commands and checks what the player, the enemy, the items
 * and the puzzles do. The constructor loads build index 1 and waits one second, so each test
 * starts after the fade-out with one second of the player's grace already spent. Tests then read
 * state through the base class's lookups and compare it with expected numbers. The save file lands
 * in the per-test temporary directory that the base class sets.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// What happens in a level.
/// </summary>
public class LevelTests : GameTest
{
    /// <summary>
    /// The three chests of the puzzle room; each is checked by its `objectsToSpawn` list through
    /// `Spawns`.
    /// </summary>
    private static readonly string[] chests = { "LeftChest", "CenterChest", "RightChest" };

    public LevelTests() => Load(1);

    [Fact]
    public void AxesMoveThePlayerAtItsSpeedTurnedByTheCameraYaw()
    {
        // Yaw of 90 turns the forward axis toward +x, so one second of forward input should move
        // the player from x 0 to about 6.5–7 while z stays at the spawn's -6.
        Find<Camera>("Main Camera").transform.rotation = Quaternion.Euler(0, 90, 0);
        Do("move 0 1", "wait 1");
        Assert.InRange(PlayerAt.x, 6.5f, 7f);
        Assert.Equal(-6f, PlayerAt.z, 3);
        Assert.Equal(90f, Player.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void OilDrainsWithTheBarLowOilDrainsSanityAndNegativeSanityHurts()
    {
        Do("enter LanternSpawn", "enter Lantern", "wait 1");
        Assert.InRange(Player.getOil(), 4.9f, 4.99f);
        // The oil bar's slider mirrors the oil value exactly after the same frames.
        Assert.Equal(Player.getOil(), Find<Slider>("OilSlider").value);
        Do("click Pause");
        float oil = Player.getOil();
        Do("wait 1");
        Assert.Equal(oil, Player.getOil());
        Do("click Resume");
        // With this little oil the test expects sanity to fall about 0.01–0.1 below 7 in one
        // second, and the lantern's range to drop to 1.
        Player.setOil(0.3f);
        Do("wait 1");
        Assert.InRange(Player.getSanity(), 6.9f, 6.99f);
        Assert.Equal(1f, Find<Light>("PlayerLantern").range);
        // Half a second of negative sanity should cost exactly one point of the starting 10
        // health.
        Player.setSanity(-1);
        Do("wait 0.5");
        Assert.Equal(9f, Player.getHealth());
    }

    [Fact]
    public void DamageIsIgnoredInTheTwoSecondsOfGrace()
    {
        Player.TakeDmg(1);
        Assert.Equal(10f, Player.getHealth());
        // The constructor already waited 1 s, so 1.1 s more passes the two seconds of grace; of
        // the two hits in the same frame only the first counts, because it starts a new grace.
        Do("wait 1.1");
        Player.TakeDmg(1);
        Player.TakeDmg(1);
        Assert.Equal(9f, Player.getHealth());
    }

    [Fact]
    public void SanityDrainsFasterWithNoOilThanWithLittle()
    {
        Player.setOil(0.3f);
        Do("wait 1");
        float little = 7 - Player.getSanity();
        Player.setSanity(7);
        Player.setOil(0);
        Do("wait 1");
        // The drop with no oil must be twice the drop with little oil, to four decimals.
        Assert.Equal(2 * little, 7 - Player.getSanity(), 4);
    }

    [Fact]
    public void NoHealthMeansGameOverEnemiesStopAndRetryOrExitLeave()
    {
        // The extra second ends the grace, so the enemy's hit after its wind-up lands.
        Do("wait 1");
        Player.setHealth(1);
        Do("enter Enemy", "wait 1.1");
        Assert.Equal(0f, Player.getHealth());
        Assert.True(Object("GameOverUI").activeSelf);
        Assert.False(Object("Pause").activeSelf);
        // Four more seconds next to the enemy leave health at 0, showing the enemies stop after
        // game over.
        Do("wait 4");
        Assert.Equal(0f, Player.getHealth());
        GameObject canvas = GameObject.Find("Canvas");
        Do("click Retry", "wait 2.1");
        Assert.Equal(1, Scene);
        // A new Canvas shows the scene was reloaded, not just left as it was.
        Assert.NotSame(canvas, GameObject.Find("Canvas"));
        Player.setHealth(0);
        Do("wait 1", "click Exit", "wait 2.1");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void PauseStopsTimeAndItsMenuResumesOrOpensTheOptions()
    {
        Do("click Pause", "move 1 0", "wait 0.5");
        Assert.Equal(0f, Time.timeScale);
        // With timeScale at 0 the movement input does nothing, so x stays at the spawn's 0.
        Assert.Equal(0f, PlayerAt.x);
        Assert.True(Object("Resume").activeSelf && Object("Options").activeSelf && Object("Exit").activeSelf);
        Do("click Options");
        Assert.True(Object("OptionsUI").activeSelf);
        Assert.False(Object("Resume").activeSelf);
        Do("click Back", "click Resume", "wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Object("Resume").activeSelf);
        // Half a second after resuming, the held axis moves the player past x 3, in line with the
        // speed checked above.
        Assert.True(PlayerAt.x > 3);
    }

    [Fact]
    public void EnemyChasesThenHitsOnceTheWindUpEndsAndWaitsTwoSeconds()
    {
        // Ends the grace first so the enemy's hit is not ignored.
        Do("wait 1");
        Player.transform.position = new Vector3(15, 0, 0);
        Do("wait 0.5");
        // After half a second of chasing, the enemy sits about two units beyond the player at x
        // 15.
        Assert.InRange(Find<Transform>("Enemy").position.x, 16.9f, 17.1f);
        // Times from entering: no hit at 0.9 s, one by 1.1 s, none by 3.6 s (two-second wait plus
        // a new wind-up), a second by 4.2 s.
        Do("enter Enemy", "wait 0.9");
        Assert.Equal(10f, Player.getHealth());
        Do("wait 0.2");
        Assert.Equal(9f, Player.getHealth());
        Do("wait 2.5");
        Assert.Equal(9f, Player.getHealth());
        Do("wait 0.6");
        Assert.Equal(8f, Player.getHealth());
    }

    [Fact]
    public void SteppingOutOfRangeCancelsTheWindUp()
    {
        // The player is in range 1.2 s in total, but leaving restarts the wind-up, so no hit until
        // 1.1 s after re-entering.
        Do("wait 1", "enter Enemy", "wait 0.6", "leave Enemy", "enter Enemy", "wait 0.6");
        Assert.Equal(10f, Player.getHealth());
        Do("wait 0.5");
        Assert.Equal(9f, Player.getHealth());
    }

    [Fact]
    public void CheckpointStoresTheNextSceneAndPlaysAndShowsOnce()
    {
        // The checkpoint lives in scene 2 and stores the following build index, 3.
        Load(2);
        Do("enter Checkpoint");
        Assert.Equal(3, CheckpointManager.checkpoint);
        Assert.Equal(1, Played("Checkpoint"));
        Assert.True(Object("CheckpointText").activeSelf);
        // Hidden by hand so the second entry can show whether the text comes back.
        Object("CheckpointText").SetActive(false);
        Do("leave Checkpoint", "enter Checkpoint");
        Assert.Equal(1, Played("Checkpoint"));
        Assert.False(Object("CheckpointText").activeSelf);
    }

    [Fact]
    public void NextLevelTriggerShowsTheTextPlaysAndFadesToTheNextScene()
    {
        Do("enter NextLevel");
        Assert.True(Object("CheckpointText").activeSelf);
        Assert.Equal(1, Played("NextLevelSound"));
        // 2.1 s covers the fade before scene 2 loads.
        Do("wait 2.1");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void SpaceSavesThePositionAndPPutsThePlayerBack()
    {
        Player.transform.position = new Vector3(3, 0, 4);
        Player.transform.rotation = Quaternion.Euler(0, 90, 0);
        Do("key Space");
        // The save goes into the temporary data directory that the base class set for this test.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "saveData.ass")));
        Load(2);
        Do("key P");
        Assert.Equal(3f, PlayerAt.x, 3);
        Assert.Equal(4f, PlayerAt.z, 3);
        Assert.Equal(Quaternion.identity, Player.transform.rotation);
    }

    [Fact]
    public void LoadWithNoSaveReturnsNothingLogsAndTheGameGoesOn()
    {
        // The fresh data directory holds no save, so loading returns null; pressing P must only
        // log and leave the player free to move.
        Assert.Null(SaveSystem.LoadGame());
        Do("key P", "move 1 0", "wait 0.5");
        Assert.Contains("Salvataggio non trovato", log.ToString());
        Assert.True(PlayerAt.x > 3);
    }

    [Fact]
    public void ChestShowsTheHintDropsItsItemsOnEAndHidesTheHintOnLeaving()
    {
        Do("enter Chest");
        Assert.True(Object("InteractText").activeInHierarchy);
        Do("key E");
        Transform knife = Find<Transform>("Knife(Clone)");
        Assert.True(knife.gameObject.activeSelf);
        // The spawned knife is placed at height 0.5.
        Assert.Equal(0.5f, knife.position.y);
        Do("enter Chest", "leave Chest");
        Assert.False(Object("TextHint").activeSelf);
    }

    [Fact]
    public void LeavingTheRoomHidesTheScrollInOneChestWhichDestroysTheDoor()
    {
        // Entering and leaving the room places the scroll in exactly one chest's spawn list.
        Do("enter ChestRoom", "leave ChestRoom");
        GameObject scroll = Object("PuzzleScroll");
        Assert.Single(chests, c => Spawns(c, scroll));
        Do("enter " + chests.Single(c => Spawns(c, scroll)), "key E");
        // A lookup of the door's name is expected to throw ArgumentException, showing it was
        // destroyed.
        Assert.Throws<ArgumentException>(() => Object("PuzzleDoor"));
    }

    [Fact]
    public void AWrongChestShowsTheMessageAndLocksTheChestsUntilTheRoomIsLeft()
    {
        // Language 1 gives the English message checked below.
        Do("set language 1", "enter ChestRoom", "leave ChestRoom");
        string wrong = chests.First(c => !Spawns(c, Object("PuzzleScroll")));
        Do("enter " + wrong, "key E");
        Assert.Equal("Wrong Choice. Get out of this room and try again...", Find<Text>("WrongChoiceText").text);
        // The first child of each chest goes inactive, which locks all three.
        Assert.All(chests, c => Assert.False(Object(c).transform.GetChild(0).gameObject.activeSelf));
        Do("wait 3.1");
        Assert.False(Object("WrongChoiceBox").activeSelf);
        // Re-entering and leaving the room unlocks the chests and again puts the scroll in exactly
        // one of them.
        Do("enter ChestRoom", "leave ChestRoom");
        Assert.All(chests, c => Assert.True(Object(c).transform.GetChild(0).gameObject.activeSelf));
        Assert.Equal(1, chests.Count(c => Spawns(c, Object("PuzzleScroll"))));
    }

    [Fact]
    public void ScrollsSpinShowTheirMessageForTimeToReadAndMoveToTheOrigin()
    {
        Transform scroll = Find<Transform>("Scroll1");
        float angle = scroll.eulerAngles.y;
        Do("enter Scroll1");
        Assert.NotEqual(angle, scroll.eulerAngles.y);
        // Language 0, the default, gives the Italian text.
        Assert.Equal("Di cosa hai paura?", Find<Text>("ScrollText").text);
        Assert.Equal(0f, scroll.position.magnitude);
        Do("wait 3");
        Assert.False(Object("ScrollText").activeSelf);
        Do("enter Scroll2");
        Assert.Equal("Se ti perdi nel buio potresti smarrire te stesso", Find<Text>("ScrollText").text);
    }

    [Fact]
    public void LanternSpawnsIsPickedUpAndOpensTheCutsceneDoor()
    {
        Do("enter LanternSpawn");
        Assert.True(Object("Lantern").activeSelf);
        Do("enter Lantern");
        Assert.Throws<ArgumentException>(() => Object("Lantern"));
        Assert.True(Object("PlayerLantern").activeSelf && Object("OilBar").activeSelf);
        Do("wait 1");
        // One second after pickup the cutscene door stands at a yaw of 90 and its sound has played
        // once.
        Assert.Equal(90f, Find<Transform>("CutsceneDoor").eulerAngles.y, 2);
        Assert.Equal(1, Played("CutsceneDoor"));
    }

    [Fact]
    public void CellarDoorShowsTheHintNearbyAndOpensOnceOnE()
    {
        Do("enter CellarDoor");
        Assert.True(Object("InteractText").activeInHierarchy);
        // The second E must neither turn the door further nor play its sound again.
        Do("key E", "key E");
        Assert.Equal(270f, Find<Transform>("CellarDoor").eulerAngles.y, 2);
        Assert.Equal(1, Played("CellarDoor"));
    }

    [Fact]
    public void CellarCameraTakesTheFixedAngleAndLeavingRestoresTheThirdPersonView()
    {
        Camera cam = Find<Camera>("Main Camera");
        Do("enter CellarTrigger");
        // The fixed cellar view puts the camera at z 21 with a field of view of 40, instead of 60.
        Assert.Equal(21f, cam.transform.position.z, 3);
        Assert.Equal(40f, cam.fieldOfView);
        Assert.False(Object("ThirdPersonCamera").activeSelf);
        Do("leave CellarTrigger");
        Assert.Equal(60f, cam.fieldOfView);
        Assert.True(Object("ThirdPersonCamera").activeSelf);
    }

    [Fact]
    public void PlayerStartsAtTheSpawnPoint()
    {
        Assert.Equal(Find<Transform>("PlayerStart").position.z, PlayerAt.z);
        Assert.Equal(-6f, PlayerAt.z);
    }

    [Fact]
    public void SfxSliderReachesEverySfxSound()
    {
        // Sets the effects volume through the options, which must reach every object tagged SFX.
        Do("set sfx 0.2");
        AudioSource[] sounds = GameObject.FindGameObjectsWithTag("SFX").Select(s => s.GetComponent<AudioSource>()).ToArray();
        Assert.True(sounds.Length >= 2);
        Assert.All(sounds, s => Assert.Equal(0.2f, s.volume));
    }

    /// <summary>
    /// True when the named chest's `OpenChest` would spawn the given object.
    /// </summary>
    private static bool Spawns(string chest, GameObject item) => Object(chest).GetComponentInChildren<OpenChest>().objectsToSpawn.Contains(item);
}
