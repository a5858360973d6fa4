/*
 * Half a second after Start, shows propaganda; each left click is then raycast from the main
 * camera. Hitting play spawns the fade object and loads menuEscolha two seconds later. Hitting
 * carparking opens a store page and hides propaganda after one second, while fecha hides it at
 * once.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour {
public GameObject fade;
public GameObject propaganda;
	
	// Use this for initialization
	void Start () {
	StartCoroutine(inicia());
	}
	
	// Update is called once per frame
	void Update () {
	if (Input.GetMouseButtonDown(0))
		{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
			{
			if(hit.transform.tag == "play")
					{
					StartCoroutine(fadeT());
					}
			if(hit.transform.tag == "carparking")
					{
					StartCoroutine(selecionaProp());
					}
			if(hit.transform.tag == "fecha")
					{
					propaganda.gameObject.SetActive(false);
					}
				}
			}
	}

public IEnumerator fadeT()
	{
		// The fade prefab is spawned at this object's transform, two seconds before the scene is
		// replaced.
		Instantiate(this.fade, this.transform.position, this.transform.rotation);
		yield return new WaitForSeconds(2);
		Application.LoadLevel("menuEscolha");
	}	
	
	
	public IEnumerator inicia()
	{
		yield return new WaitForSeconds(0.5f);
		propaganda.gameObject.SetActive(true);
	}
	
	public IEnumerator selecionaProp()
	{
		Application.OpenURL("market://details?id=com.example.rallygame");
		yield return new WaitForSeconds(1);
		propaganda.gameObject.SetActive(false);
	}	
}
