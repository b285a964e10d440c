/*
 * Plays the gameplay scene through the host and checks one behaviour per test: the door and its
 * tutorial, the neighbour's door and sight, level progress, the level-end screens and their ads,
 * pause, and rating. Each test first calls Level, which starts the scene with both privacy-policy
 * flags already set and then sets the episode. Input comes from Tap, Open, Program.Click and
 * Host.Trigger, and time passes through Host.Run and Host.Frame. Results are read back through
 * Shown, Said, Scene, Turn and saved preferences.
 */
using UnityEngine;
using Xunit;
using static Play;

public class GameplayTests
{
    /// <summary>
    /// Defaults to episode one. The episode-two tests expect the GAME_PLAY2 scene, and Episode2 or
    /// "level 2" text in analytics and promotions.
    /// </summary>
    static void Level(GameManager.Episode episode = GameManager.Episode.EpisodeOne)
    {
        Start(Constant.SCENE.GAME_PLAY, () => { PreferenceManager.SetIsPrivacyPolicyShown(1); PreferenceManager.SetIsPrivacyPolicyAccepted(1); });
        Constant.SCENE.currentEpisode = episode;
    }

    /// <summary>
    /// Reads local angles, which are what the iTween stub turns, so y is the door's swing in
    /// degrees.
    /// </summary>
    static Vector3 Turn(string name) => Host.Find(name).transform.localEulerAngles;

    [Fact]
    public void TheDoorOpensAndShutsFromTheHudButton()
    {
        Level();
        GameObject front = Host.Find("PlayerFront"), pivot = Host.Find("DoorPivot");
        // The front of the player entering the pivot's trigger is what brings up OpenDoorButton;
        // leaving it at the end must hide both door buttons.
        Host.Trigger(pivot, front, true);
        Assert.True(Shown("OpenDoorButton"));
        Tap("OpenDoorButton");
        Assert.True(Said("sound: door-open"));
        Assert.False(Host.Find("Door").GetComponent<MeshCollider>().enabled);
        // Half of the 1.1 s the test allows for the swing must leave y between 30 and 60. After
        // the full 1.1 s, y must be exactly 90, which the tween stub can reach because its Lerp
        // clamps at the end.
        Host.Run(0.5f);
        Assert.InRange(Turn("DoorPivot").y, 30, 60);
        Host.Run(0.6f);
        Assert.Equal(90, Turn("DoorPivot").y);
        Assert.True(Shown("CloseDoorButton") && !Shown("OpenDoorButton"));
        Tap("CloseDoorButton");
        Assert.True(Said("sound: door-close"));
        Host.Run(0.5f);
        // The door's collider stays off while the door closes and must be on again only once y is
        // back at 0.
        Assert.False(Host.Find("Door").GetComponent<MeshCollider>().enabled);
        Host.Run(0.6f);
        Assert.Equal(0, Turn("DoorPivot").y);
        Assert.True(Host.Find("Door").GetComponent<MeshCollider>().enabled);
        Host.Trigger(pivot, front, false);
        Assert.False(Shown("OpenDoorButton") || Shown("CloseDoorButton"));
    }

    [Fact]
    public void TheDoorTutorialShowsOnceAndItsButtonOpensTheOverlappingDoor()
    {
        Level();
        // With doorManual cleared, the tutorial button still has to open the door whose pivot is
        // overlapping the tutorial's trigger.
        Host.Find("DoorTutorial").GetComponent<DoorTutorial>().doorManual = null;
        Host.Trigger(Host.Find("DoorTutorial"), Host.Find("DoorPivot"), true);
        Host.Trigger(Host.Find("DoorTutorial"), Host.Find("Player"), true);
        Assert.True(Shown("DoorTutorialPanel") && !Shown("DoorTutorial"));
        // The panel holds timeScale at 0 until its button sets it back to 1. The door then opens
        // to 90 with no door-open sound, and the panel is gone.
        Assert.Equal(0, Time.timeScale);
        Tap("DoorTutorialButton");
        Assert.Equal(1, Time.timeScale);
        Host.Run(1.1f);
        Assert.Equal(90, Turn("DoorPivot").y);
        Assert.True(Host.Find("DoorPivot").GetComponent<DoorManual>().isOpen);
        Assert.False(Said("sound: door-open") || Shown("DoorTutorialPanel"));
    }

    [Fact]
    public void TheEnemyDoorSwingsForTheNeighbourOnly()
    {
        Level();
        GameObject door = Host.Find("EnemyDoor");
        // After 1.1 s the player entering must have left the pivot at 0. Only the neighbour swings
        // it to 90, and it goes back to 0 once the neighbour leaves.
        Host.Trigger(door, Host.Find("Player"), true);
        Host.Run(1.1f);
        Assert.Equal(0, Turn("EnemyDoorPivot").y);
        Host.Trigger(door, Host.Find("Neighbour"), true);
        Host.Run(1.1f);
        Assert.Equal(90, Turn("EnemyDoorPivot").y);
        Host.Trigger(door, Host.Find("Neighbour"), false);
        Host.Run(1.1f);
        Assert.Equal(0, Turn("EnemyDoorPivot").y);
    }

    [Fact]
    public void TheNeighbourCatchesThePlayerOnlyInRangeAndInClearSight()
    {
        Level();
        Transform player = Host.Find("Player").transform;
        // Three placings, none of which may show LevelFail: x of 4, z of 6, and z of 3 with
        // hidePlayer set.
        player.position = new Vector3(4, 0, 0);
        Host.Run(0.5f);
        player.position = new Vector3(0, 0, 6);
        Host.Run(0.5f);
        AlertComponent.hidePlayer = true;
        player.position = new Vector3(0, 0, 3);
        Host.Run(0.5f);
        Assert.False(Shown("LevelFail"));

        Level();
        AlertComponent alert = Play.Find<AlertComponent>();
        // With looking stopped, z of 3 is not caught. Once looking restarts, the catch must show
        // LevelFail, turn off the neighbour's SphereCollider and log the Episode1 fail event.
        alert.StopLookingForTarget();
        Host.Find("Player").transform.position = new Vector3(0, 0, 3);
        Host.Run(0.5f);
        Assert.False(Shown("LevelFail"));
        alert.StartLookingForTarget();
        Host.Run(0.5f);
        Assert.True(Shown("LevelFail") && AlertComponent.playerCaught);
        Assert.False(alert.GetComponent<SphereCollider>().enabled);
        Assert.True(Said("analytics: design MainMenu:Episode1:Fail"));
    }

    [Fact]
    public void LevelsStartAtOneAndCompletingSavesTheNextWhileRetryReplays()
    {
        Level();
        Assert.Equal(1, LevelSpawner.currentLevel);
        Assert.True(Shown("Level1"));
        // Completing level 1 saves 2 as the current level before Next is tapped. Completing level
        // 2 and retrying keeps currentLevel at 2 while the save moves on to 3.
        Open("LevelComplete");
        Assert.True(Said("ad: cross-promotion level 1"));
        Assert.Equal(2, PreferenceManager.getCurrentLevel());
        Tap("NextButton");
        Assert.True(Shown("Level2") && !Shown("Level1"));
        Open("LevelComplete");
        Tap("CompleteRetryButton");
        Assert.Equal(2, LevelSpawner.currentLevel);
        Assert.Equal(3, PreferenceManager.getCurrentLevel());
    }

    [Fact]
    public void LevelCompleteLeavesThroughTheVideoAdToTheEpisodesScenes()
    {
        Level(GameManager.Episode.EpisodeTwo);
        Open("LevelComplete");
        // The 1.1 s lets a video asked for at the start become ready, since the ad stub readies
        // one a second after LoadVideo. Next then shows that video and closes the menu ad before
        // GAME_PLAY2 loads.
        Host.Run(1.1f);
        Tap("NextButton");
        Assert.True(Said("ad: video") && Said("ad: menu closed"));
        Assert.Equal(Constant.SCENE.GAME_PLAY2, Scene);
        Open("LevelComplete");
        Assert.True(Said("ad: PH cross-promotion level 2"));
        Tap("CompleteHomeButton");
        Assert.Equal(Constant.SCENE.MAIN_MENU, Scene);
    }

    [Fact]
    public void LevelFailLogsTheEpisodesEventAndRetryReplaysThroughTheAd()
    {
        Level(GameManager.Episode.EpisodeTwo);
        Host.Run(1.1f);
        Open("LevelFail");
        Assert.True(Said("analytics: design MainMenu:Episode2:Fail"));
        Tap("FailRetryButton");
        Assert.True(Said("ad: video"));
        Assert.Equal(Constant.SCENE.GAME_PLAY2, Scene);
        Assert.Equal(1, LevelSpawner.currentLevel);
        Open("LevelFail");
        // After the click WaitBG shows but the scene has not changed yet. MAIN_MENU is the scene
        // only after Host.Frame, since LoadScene in the stub takes effect at the end of a frame.
        Program.Click(Host.Find("FailHomeButton"));
        Assert.True(Shown("WaitBG"));
        Host.Frame();
        Assert.Equal(Constant.SCENE.MAIN_MENU, Scene);
    }

    [Fact]
    public void PauseMutesStopsTimeAndHidesTheHudUntilResumeOrHome()
    {
        Level();
        Tap("PauseButton");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Shown("HUD") || Shown("JoyStick"));
        // Pause must mute the neighbour's audio while the LevelComplete and SoundManager sources
        // stay unmuted.
        Assert.True(Host.Find("Neighbour").GetComponent<AudioSource>().mute);
        Assert.False(Host.Find("LevelComplete").GetComponent<AudioSource>().mute || Host.Find("SoundManager").GetComponent<AudioSource>().mute);
        Tap("ResumeButton");
        Assert.False(Host.Find("Neighbour").GetComponent<AudioSource>().mute);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("HUD") && Shown("JoyStick") && !Shown("PauseScreen"));
        Tap("PauseButton");
        Tap("PauseHomeButton");
        // Home from pause must put timeScale back to 1 as well as load MAIN_MENU.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Constant.SCENE.MAIN_MENU, Scene);
    }

    [Fact]
    public void RateUsSavesTheRatingOrCountsAndShowsLevelComplete()
    {
        Level();
        // count is static, so the test takes its current value as a base. Later and No must each
        // add one to it, and Rate must save HasRated as 1 and still show LevelComplete.
        int count = LevelComplete.count;
        Open("RateUs");
        Tap("LaterButton");
        Assert.True(Shown("LevelComplete") && !Shown("RateUs"));
        Open("RateUs");
        Tap("NoButton");
        Assert.Equal(count + 2, LevelComplete.count);
        Open("RateUs");
        Tap("RateButton");
        Assert.True(Said("url: https://play.google.com/store/apps/details?id=com.bustthatnut.game"));
        Assert.Equal(1, PlayerPrefs.GetInt("HasRated"));
        Assert.True(Shown("LevelComplete"));
    }
}
