// The start: does the engine's part (scenes, input, frames) and prints what each job did.
using System;
using System.Linq;
using Invector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Console.WriteLine("1. Guns: 3 pressed, left button held 3 frames, then released");
Scenes.Player();
// Alpha3 picks the third of five guns and 0 is the left mouse button; Engine.Frame empties both
// input sets after each frame, so this press counts in the first frame only.
Input.down.UnionWith(new object[] { KeyCode.Alpha3, 0 });
Scenes.Run(3);
Input.up.Add(0);
Scenes.Run(2);

Console.WriteLine("2. Levels: \"UnlockLevels\" 1, then level 2 chosen");
var menu = Scenes.LevelMenu(1);
// One frame runs each behaviour's Start before the buttons are read.
Scenes.Run(1);
// With UnlockLevels at 1 the tests expect the first two of the four buttons to be open.
Console.WriteLine("   open: " + string.Join(" ", menu.LevelButtons.Select(b => b.interactable)));
// The tests expect the chosen number to land in MainGameScript.Instance.levelIndex, the selection
// panel to hide and the objective to show.
menu.LevelButtonsFunction(2);
Console.WriteLine($"   levelIndex {MainGameScript.Instance.levelIndex}, objective shown {menu.OBJECTIVE.activeSelf}, selection {menu.LEVELSELECTION.activeSelf}");

Console.WriteLine("3. Loading bar, mode 0, 101 frames");
Scenes.LoadingBar(0);
// The tests see the bar half full after 50 frames, and a full bar in mode 0 loads build index 1.
Scenes.Run(101);
Console.WriteLine($"   scene {SceneManager.GetActiveScene().buildIndex}, state {MainGameScript.Instance.currentState}");

Console.WriteLine("4. Pedal: held 0.15 s, then released 0.15 s");
var pedal = Scenes.Pedal();
foreach (var press in new[] { true, false }) {
    if (press) pedal.OnPointerDown(null); else pedal.OnPointerUp(null);
    // Three 0.05 s frames give the 0.15 s in the heading.
    Scenes.Run(3, 0.05f);
    Console.WriteLine($"   input {pedal.input}, IsPressed {RCCUIController.IsPressed}");
}

Console.WriteLine("5. Crosshair: a car 10 m ahead, a soldier at 20 m, touched for 7 s");
Scenes.Range();
// The screen centre is (960, 540), so its ray runs straight along +z from the camera at the origin
// and meets the car's sphere at z 9.5, before the soldier's.
Scenes.Run(1);
Console.WriteLine($"   crosshair drawn at {GUI.drawn.Single()}");
// 27 more frames of 0.25 s bring the total to 28 frames, or 7 s.
Scenes.Run(27);
Console.WriteLine($"   car left {GameObject.Find("Car") != null}, soldier health {GameObject.Find("Soldier").GetComponent<v_AIController>().currentHealth}");

public static class Scenes {
    public static void Run(int frames, float seconds = 0.25f) {
        for (int i = 0; i < frames; i++) Engine.Frame(seconds);
    }

    /// <summary>
    /// A new GameObject registers itself in Engine.objects; an inactive one gets no Start, Update
    /// or OnGUI, and Find skips it.
    /// </summary>
    static GameObject Add(string name, bool active = true) {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    public static void Player() {
        // Loading scene 0 empties Engine.objects, so each builder starts from an empty scene;
        // static fields and PlayerPrefs are kept.
        SceneManager.LoadScene(0);
        var shooter = Add("Player").AddComponent<GunShooter>();
        shooter.Guns = Enumerable.Range(1, 5).Select(i => Add("Gun " + i)).ToArray();
        foreach (var gun in shooter.Guns) gun.AddComponent<WeaponLauncher>();
    }

    public static LevelManager LevelMenu(int unlocked) {
        SceneManager.LoadScene(0);
        PlayerPrefs.SetInt("UnlockLevels", unlocked);
        Add("SoundManager").AddComponent<SoundManager>();
        Add("Adcalling").AddComponent<GoogleMobileAdsDemoScript>();
        var menu = Add("LevelMenu").AddComponent<LevelManager>();
        menu.LEVELSELECTION = Add("LevelSelection");
        menu.OBJECTIVE = Add("Objective", false);
        menu.LevelButtons = Enumerable.Range(1, 4).Select(i => Add("Level " + i).AddComponent<Button>()).ToArray();
        foreach (var button in menu.LevelButtons) {
            button.interactable = false;
            // Children are added as Text, Stars, Lock, so Lock is child 2, the one the tests
            // check.
            foreach (var part in new[] { "Text", "Stars", "Lock" }) Add(part).transform.SetParent(button.transform);
        }
        return menu;
    }

    public static Image LoadingBar(int mode) {
        SceneManager.LoadScene(0);
        MainMenuButtonHandler.LevelMode = mode;
        var bar = Add("LoadingBar").AddComponent<LoadingBar>();
        bar.Loading = Add("Bar").AddComponent<Image>();
        bar.Loading.fillAmount = 0;
        return bar.Loading;
    }

    public static RCCUIController Pedal() {
        SceneManager.LoadScene(0);
        var pedal = Add("Gas").AddComponent<RCCUIController>();
        Run(1);
        return pedal;
    }

    public static void Range() {
        SceneManager.LoadScene(0);
        var crosshair = Add("Camera").AddComponent<crossHairScriptCSharp>();
        crosshair.camera = crosshair.gameObject;
        crosshair.camera.AddComponent<Camera>();
        crosshair.crosshairTexture = new Texture2D(64, 64);
        // Templates start inactive, so they get no frames; the stub's Instantiate makes their
        // clones active.
        crosshair.Smoke = Add("Smoke", false);
        crosshair.hitParticles = Add("Fire", false);
        crosshair.exploision = Add("Explosion", false);
        crosshair.bullet = Add("bullet_normal", false);
        crosshair.bullet.AddComponent<Rigidbody>();
        foreach (var (name, z) in new[] { ("Car", 10), ("Soldier", 20) }) {
            var target = Add(name);
            target.tag = "Enemy";
            target.transform.position = new Vector3(0, 0, z);
            target.AddComponent<Collider>();
        }
        GameObject.Find("Car").AddComponent<CarHealth>();
        GameObject.Find("Soldier").AddComponent<v_AIController>();
        scriptforTouchEvents.canRaycast = true;
    }
}
