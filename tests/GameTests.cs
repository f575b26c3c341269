/*
 * xUnit tests drive the game with the same command strings as standard input, through
 * Game.Command, then check Engine.objects, the scene index, Time.timeScale and the mixer. The
 * constructor resets the static state that Boot leaves as it is, then boots into the main menu.
 * The helpers find objects by name and find clones by the "(Clone)" suffix that Instantiate adds.
 * They also move a spawned object onto a target, so the physics pass in the next frame sees a new
 * overlap.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests run one at a time on the engine's shared state; each begins from a fresh start.
public class GameTests
{
    public GameTests()
    {
        // Clearing also removes objects marked keep, such as Music, which LoadScene would
        // otherwise carry into this test.
        Engine.objects.Clear();
        Time.timeScale = 1;
        Application.quitting = false;
        // The field is static, so it would otherwise carry over from an earlier test that paused.
        PauseMenuController.GameIsPaused = false;
        Game.Boot();
    }

    static void Run(params string[] commands)
    {
        foreach (var command in commands) Game.Command(command);
    }

    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    static List<GameObject> Spawned(string prefab) => Engine.objects.Where(o => o.name == prefab + "(Clone)").ToList();

    // Moves the object onto the target for one frame.
    static GameObject Onto(GameObject obj, GameObject target)
    {
        obj.transform.position = target.transform.position;
        // "wait 0.02" is one frame (0.02 / 0.02 = 1). The pair did not overlap in the last physics
        // pass, so this frame sends OnTriggerEnter to both objects.
        Run("wait 0.02");
        return obj;
    }

    // Waits for the next spawn of the prefab and moves it onto the target.
    static GameObject HitWith(string prefab, GameObject target)
    {
        // The spawn test below shows that 3.1 seconds (155 frames) after play there is a fireball
        // and a second coin. Last picks the newest clone, which has not yet flown far enough to
        // touch anything.
        Run("wait 3.1");
        return Onto(Spawned(prefab).Last(), target);
    }

    [Fact]
    public void PlayLoadsTheGameAndKeepsTheMusic()
    {
        Run("play");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Find("Player"));
        Assert.NotNull(Find("Music"));
        Assert.Null(Find("MainMenu"));
    }

    [Fact]
    public void QuitEndsTheGameFromTheMainMenu()
    {
        Run("quit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void QuitEndsTheGameFromThePauseMenu()
    {
        Run("play", "escape", "quit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void SpaceFlapsThePlayerUpAndItFallsWithout()
    {
        Run("play");
        var player = Find("Player").transform;
        float y = player.position.y;
        Run("wait 0.1");
        // With no flap, each frame adds 9.81 * 0.02 to the downward speed, so 5 frames move the
        // player down.
        Assert.True(player.position.y < y);
        y = player.position.y;
        Run("space", "wait 0.1");
        Assert.True(player.position.y > y);
    }

    [Fact]
    public void ControllerSpawnsFireballsAndCoinsOnTheirOwnTimers()
    {
        Run("play", "wait 1.3");
        Assert.Empty(Spawned("Fireball"));
        Assert.Single(Spawned("Coin"));
        Run("wait 1.8");
        Assert.Equal(2, Spawned("Coin").Count);
        // Clones start at x = 12 and only move left, so a fresh fireball lies between 11 and 12.
        Assert.InRange(Spawned("Fireball").Single().transform.position.x, 11, 12);
        Assert.All(Spawned("Fireball").Concat(Spawned("Coin")), o => Assert.InRange(o.transform.position.y, -3, 5));
    }

    [Fact]
    public void SpawnedObjectsFlyLeftAndAreGonePastMinus12()
    {
        Run("play", "wait 1.3");
        var coin = Spawned("Coin")[0];
        float x = coin.transform.position.x;
        Run("wait 0.5");
        Assert.True(coin.transform.position.x < x);
        // Just right of -12, so the coin's leftward flight over the next 5 frames carries it past
        // -12.
        coin.transform.position = new Vector3(-11.99f, 0, 0);
        Run("wait 0.1");
        Assert.DoesNotContain(coin, Engine.objects);
    }

    [Fact]
    public void CoinOnThePlayerCountsOnceAndOnAFireballIsLeftAlone()
    {
        Run("play");
        var player = Find("Player");
        var onPlayer = HitWith("Coin", player);
        Assert.Equal(1, player.GetComponent<BoxBehavior>().numCoins);
        Assert.DoesNotContain(onPlayer, Engine.objects);
        // Onto returns the coin it moved, so this checks that the coin survived touching a
        // fireball.
        Assert.Contains(Onto(Spawned("Coin")[0], Spawned("Fireball")[0]), Engine.objects);
    }

    [Fact]
    public void FireballTakesHealthAndTheHitToZeroDestroysThePlayer()
    {
        Run("play");
        var player = Find("Player");
        var box = player.GetComponent<BoxBehavior>();
        Assert.DoesNotContain(HitWith("Fireball", player), Engine.objects);
        Assert.Equal(90, box.health);
        box.health = 10;
        HitWith("Fireball", player);
        Assert.DoesNotContain(player, Engine.objects);
    }

    [Fact]
    public void ControllerReportsGameOverAndSpawnsNoMoreOncePlayerIsGone()
    {
        Run("play");
        Object.Destroy(Find("Player"));
        // Two frames give the scripts an Update after the player is gone; the list taken next is
        // the baseline that must not grow.
        Run("wait 0.04");
        var left = Engine.objects.ToList();
        Run("wait 4");
        Assert.False(Find("GameController").GetComponent<GameController>().enabled);
        Assert.Empty(Engine.objects.Except(left));
    }

    [Fact]
    public void EscapePausesAndEscapeOrResumeRunsTheGameOn()
    {
        Run("play", "wait 1.3", "escape");
        Assert.True(Find("PausePanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        var coin = Spawned("Coin")[0].transform;
        var player = Find("Player").transform;
        var (x, y) = (coin.position.x, player.position.y);
        // While paused, deltaTime is 0, so Physics is skipped and FlyLeft's movement scaled by
        // deltaTime has no effect; Update still runs, so escape is still read.
        Run("wait 2");
        Assert.Equal((x, y), (coin.position.x, player.position.y));
        Run("escape");
        Assert.False(Find("PausePanel").activeSelf);
        Assert.Equal(1, Time.timeScale);
        // The first escape pauses again, and resume must undo it just as escape did.
        Run("escape", "resume");
        Assert.False(Find("PausePanel").activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SettingsShowsItsPanelAndSetsTheMixersVolume()
    {
        Run("play", "escape", "settings");
        Assert.True(Find("SettingsPanel").activeSelf);
        Run("volume -20");
        Assert.Equal(-20, Game.mixer.exposed["volume"]);
        Run("resume");
        Assert.False(Find("SettingsPanel").activeSelf);
    }
}
