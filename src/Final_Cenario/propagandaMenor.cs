/*
 * Alternates prop1 and prop2 every four seconds for ten turns, with even turns showing prop1, then
 * leaves prop2 active; baixarGame opens a store page through Application.OpenURL.
 */
using UnityEngine;
using System.Collections;

public class propagandaMenor : MonoBehaviour {
public GameObject prop1;
public GameObject prop2;
	
	// Use this for initialization
	void Start () {
	prop1.gameObject.SetActive(true);
	StartCoroutine(carrosel());
	}
	
	public IEnumerator carrosel()
			{
			for(int i=0; i<10;i++)
				{
				if(i%2 == 0)
					{
					prop1.gameObject.SetActive(true);
					prop2.gameObject.SetActive(false);
					}
				else			
					{
					prop2.gameObject.SetActive(true);
					prop1.gameObject.SetActive(false);
					}
				yield return new WaitForSeconds(4);
				}
		}
	
	
	public void baixarGame()
		{
		Application.OpenURL("market://details?id=com.example.motogame");
		}
}
