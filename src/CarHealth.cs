/*
 * Keeps a car's health as a public whole number, starting at 100.
 */
using UnityEngine;

public class CarHealth : MonoBehaviour {
    public int CarHealthVar = 100;
}
