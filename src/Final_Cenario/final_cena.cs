/*
 * Handles two clickable objects: Start resets the PlayerPrefs flag bateu to false, and each left
 * click is raycast from the main camera through the cursor. Hitting a retry-tagged object reloads
 * a level picked from the saved fase and view values. Hitting a menu-tagged object loads
 * menuEscolha. Both first play the loading animation and motoSom, then change scene after a 0.9 s
 * wait.
 */
using UnityEngine;
using System.Collections;

public class final_cena : MonoBehaviour {
    public GameObject telaLoading;
    public AudioClip motoSom;
	
	// Use this for initialization
	void Start () {
	PlayerPrefs.SetString("bateu", "false");
	}
	
	// Update is called once per frame
	void Update () {
	if (Input.GetMouseButtonDown(0))
		{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Physics.Raycast reports only the nearest collider, so a tag check fails if another
		// collider sits in front of the button.
		if (Physics.Raycast(ray, out hit))
			{
			if(hit.transform.tag == "retry")
					{
					telaLoading.animation.Play();
					audio.PlayOneShot(motoSom);
					StartCoroutine(fases());
					}
			if(hit.transform.tag == "menu")
					{
					telaLoading.animation.Play();
					audio.PlayOneShot(motoSom);
					StartCoroutine(menus());
					}
				}
			}
	}
	
public IEnumerator fases()
	{
		// The scene comes from fase 1–3 combined with view longe, perto or fps; any other
		// combination loads nothing after the wait.
		yield return new WaitForSeconds(0.9f);
		if(PlayerPrefs.GetInt("fase") == 1) 
			{
			if(PlayerPrefs.GetString("view") == "longe") Application.LoadLevel("fase1_longe");
			 if(PlayerPrefs.GetString("view") == "perto") Application.LoadLevel("fase1_pertoo");
			 if(PlayerPrefs.GetString("view") == "fps") Application.LoadLevel("fase1_fps");
			}
		if(PlayerPrefs.GetInt("fase") == 2)
			{
			if(PlayerPrefs.GetString("view") == "longe") Application.LoadLevel("fase2_longe");
			 if(PlayerPrefs.GetString("view") == "perto") Application.LoadLevel("fase2_perto");
			 if(PlayerPrefs.GetString("view") == "fps") Application.LoadLevel("fase2_fps");
			}
		if(PlayerPrefs.GetInt("fase") == 3)
			{
			if(PlayerPrefs.GetString("view") == "longe") Application.LoadLevel("fase3_longe");
			 if(PlayerPrefs.GetString("view") == "perto") Application.LoadLevel("fase3_perto");
			 if(PlayerPrefs.GetString("view") == "fps") Application.LoadLevel("fase3_fps");
			}
	}	

public IEnumerator menus()
	{
		yield return new WaitForSeconds(0.9f);
		Application.LoadLevel("menuEscolha");
	}
}
