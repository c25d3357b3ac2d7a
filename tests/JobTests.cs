/*
 * Drives each script through the example's scene builders and frame loop, and asserts on the state
 * left behind or on captured console output. The constructor resets the clock and the crosshair's
 * static flag and points Console at a buffer; Log empties that buffer before running an action and
 * returns what the action wrote. Scenes are rebuilt through LoadScene, which only empties the
 * object list, so PlayerPrefs and other static fields carry over between tests unless a test sets
 * them.
 */
using System;
using System.IO;
using System.Linq;
using Invector;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state: each test starts at time 0 with shooting allowed.
public class JobTests {
    readonly StringWriter log = new();

    public JobTests() {
        (Time.time, crossHairScriptCSharp.canshoot) = (0, false);
        // Console.Out is process-wide, so Debug.Log from any script lands in this buffer.
        Console.SetOut(log);
    }

    string Log(Action run) {
        log.GetStringBuilder().Clear();
        run();
        return log.ToString();
    }

    [Fact]
    public void GunFiresEachHeldFrameUntilReleased() {
        Scenes.Player();
        Input.down.UnionWith(new object[] { KeyCode.Alpha3, 0 });
        Assert.Equal("Gun 3 fired\n", Log(() => Scenes.Run(1)));
        Input.down.Add(0);
        // A press and a release in the same frame still fire; a frame with only a release fires
        // nothing.
        Input.up.Add(0);
        Assert.Equal("Gun 3 fired\n", Log(() => Scenes.Run(1)));
        Input.up.Add(0);
        Assert.Empty(Log(() => Scenes.Run(1)));
    }

    [Fact]
    public void LevelSelectOpensSavedLevelsAndStoresChoice() {
        var menu = Scenes.LevelMenu(1);
        Scenes.Run(1);
        Assert.Equal(new[] { true, true, false, false }, menu.LevelButtons.Select(b => b.interactable && !b.transform.GetChild(2).gameObject.activeSelf));
        Assert.Contains("Interstitial", Log(() => menu.LevelButtonsFunction(3)));
        Assert.Equal((3, false, true), (MainGameScript.Instance.levelIndex, menu.LEVELSELECTION.activeSelf, menu.OBJECTIVE.activeSelf));
    }

    [Theory, InlineData(0, 1), InlineData(1, 2), InlineData(2, 0)]
    public void LoadingBarLoadsTheModesSceneWhenFull(int mode, int scene) {
        var bar = Scenes.LoadingBar(mode);
        // The gameplay check at the end needs this state set first.
        MainGameScript.Instance.currentState = MainGameScript.STATE.LOADINGBAR;
        Scenes.Run(50);
        // 50 frames of 0.25 s give half, compared to three decimals.
        Assert.Equal(0.5f, bar.fillAmount, 3);
        Scenes.Run(60);
        Assert.Equal(1, bar.fillAmount);
        Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
        // Mode 2 loads scene 0 and leaves the state short of GAMEPLAY.
        Assert.Equal(scene != 0, MainGameScript.Instance.currentState == MainGameScript.STATE.GAMEPLAY);
    }

    [Fact]
    public void PedalClimbsWhileHeldAndFallsWhenReleased() {
        var pedal = Scenes.Pedal();
        pedal.OnPointerDown(null);
        // A single 0.1 s frame takes the input from 0 to 0.5; the 0.25 s frame after it stops at
        // 1.
        Scenes.Run(1, 0.1f);
        Assert.Equal((0.5f, false), (pedal.input, RCCUIController.IsPressed));
        Scenes.Run(1);
        Assert.Equal(1, pedal.input);
        pedal.OnPointerUp(null);
        Scenes.Run(1, 0.1f);
        Assert.Equal((0.5f, true), (pedal.input, RCCUIController.IsPressed));
        Scenes.Run(1);
        Assert.Equal(0, pedal.input);
    }

    [Fact]
    public void CrosshairShootsWhatIsAtTheCentre() {
        Scenes.Range();
        Assert.Equal("the car health is 50\n", Log(() => Scenes.Run(1)));
        // Centred: 1920 / 2 − 64 / 2 = 928 and 1080 / 2 − 64 / 2 = 508.
        Assert.Equal(new Rect(928, 508, 64, 64), GUI.drawn.Single());
        Assert.Equal(500, GameObject.Find("bullet_normal(Clone)").GetComponent<Rigidbody>().velocity.z);
        var car = GameObject.Find("Car");
        Assert.Equal("Smoke(Clone)", car.transform.GetChild(0).gameObject.name);
        // Physics.Raycast skips an inactive car, so the next shot reaches the soldier.
        car.SetActive(false);
        Scenes.Run(5);
        Assert.Equal(90, GameObject.Find("Soldier").GetComponent<v_AIController>().currentHealth);
        // Only a delayed Destroy removes objects from Engine.objects, so older bullets must have
        // left that way.
        Assert.Single(Engine.objects, g => g.name == "bullet_normal(Clone)");
    }

    [Theory, InlineData("Cube", 50), InlineData("Untagged", 100)]
    public void OnlyEnemyOrCubeTagsTakeDamage(string tag, int health) {
        Scenes.Range();
        GameObject.Find("Car").tag = tag;
        Scenes.Run(1);
        Assert.Equal(health, GameObject.Find("Car").GetComponent<CarHealth>().CarHealthVar);
    }

    [Fact]
    public void CarDiesAfterCooldownThenExplodesAndIsRemoved() {
        Scenes.Range();
        var health = GameObject.Find("Car").GetComponent<CarHealth>();
        // At 0.25 s a frame, the car takes its second hit in frame 6 (1.5 s), the explosion first
        // shows in frame 14 (3.5 s) and the car is gone in frame 18 (4.5 s).
        Scenes.Run(5);
        Assert.Equal(50, health.CarHealthVar);
        Scenes.Run(1);
        Assert.Equal((0, false), (health.CarHealthVar, health.enabled));
        Assert.NotNull(GameObject.Find("Fire(Clone)"));
        Scenes.Run(7);
        Assert.Single(Engine.objects, g => g.name == "Fire(Clone)");
        Assert.Null(GameObject.Find("Explosion(Clone)"));
        Scenes.Run(1);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Scenes.Run(3);
        Assert.NotNull(GameObject.Find("Car"));
        Scenes.Run(1);
        Assert.Null(GameObject.Find("Car"));
    }

    [Fact]
    public void DeathsCloseTogetherEachClearTheirOwnFire() {
        Scenes.Range();
        // At 10 health one shot kills the soldier, which puts its death soon after the car's.
        GameObject.Find("Soldier").GetComponent<v_AIController>().currentHealth = 10;
        Scenes.Run(6);
        GameObject.Find("Car").SetActive(false);
        Scenes.Run(21);
        Assert.DoesNotContain(Engine.objects, g => g.name == "Fire(Clone)");
    }
}
