/*
 * Number keys 1 to 5 pick a gun, and while the left mouse button is held the chosen gun's
 * WeaponLauncher gets Shoot each frame.
 */
using UnityEngine;

public class GunShooter : MonoBehaviour {
    public GameObject[] Guns;
    /// <summary>
    /// Static, so all GunShooters share one selection, and Start on any of them resets it to 0.
    /// </summary>
    public static int CurrentGun;
    public bool Shooting;
    public int CoolDown;

    public virtual void Start() {
        CurrentGun = 0;
    }

    public virtual void Update() {
        if (Input.GetKeyDown(KeyCode.Alpha1))
            CurrentGun = 0;
        if (Input.GetKeyDown(KeyCode.Alpha2))
            CurrentGun = 1;
        if (Input.GetKeyDown(KeyCode.Alpha3))
            CurrentGun = 2;
        if (Input.GetKeyDown(KeyCode.Alpha4))
            CurrentGun = 3;
        if (Input.GetKeyDown(KeyCode.Alpha5))
            CurrentGun = 4;
        // Release is checked before press, so a press and release in the same frame leaves
        // Shooting true.
        if (Input.GetMouseButtonUp(0))
            Shooting = false;
        if (Input.GetMouseButtonDown(0))
            Shooting = true;
        if (Shooting)
            Guns[CurrentGun].GetComponent<WeaponLauncher>().Shoot();
    }
}
