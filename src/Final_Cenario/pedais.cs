/*
 * On a left-button press, casts a ray from the main camera through the pointer and stores "true"
 * or "freiar" under PlayerPrefs key "acelerando" for the acelerar or freiar tag; release stores
 * "false".
 */
using UnityEngine;
using System.Collections;

public class pedais : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	if (Input.GetMouseButtonDown(0))
		{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
			{
			if(hit.transform.tag == "acelerar")
					{
					PlayerPrefs.SetString("acelerando", "true");
					}
			if(hit.transform.tag == "freiar")
					{
					PlayerPrefs.SetString("acelerando", "freiar");
					}
				}
			}
	// Release resets the key even when the press hit nothing.
	if (Input.GetMouseButtonUp(0))
		{
		PlayerPrefs.SetString("acelerando", "false");
		}
	}
}
