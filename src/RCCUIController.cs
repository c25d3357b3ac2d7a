/*
 * Ramps a 0-to-1 input value up while a pointer holds this UI element and down after release, and
 * clears a static flag shared by all instances while held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {


	public float input;
	private bool pressing;
	public float sensitivity = 5f;
	public static bool IsPressed = true;

	void Start () {

		IsPressed = true;

	}

	public void OnPointerDown (PointerEventData eventData) {

		pressing = true;
		IsPressed = false;

	}

	public void OnPointerUp (PointerEventData eventData) {

		pressing = false;
		IsPressed = true;
	}


	void Update () {

		// At sensitivity 5, input rises from 0 to 1 in 0.2 seconds of holding.
		if (pressing)
			input += Time.deltaTime * sensitivity;
		else
			input -= Time.deltaTime * sensitivity;

		if (input < 0)
			input = 0;

		if (input > 1)
			input = 1;


	}


}
