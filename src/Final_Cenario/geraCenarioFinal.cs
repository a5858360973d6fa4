/*
 * When an object tagged jogador enters this trigger, instantiates one of three terrain prefabs at
 * posGer, chosen by a number rolled in Start, and destroys this object six seconds later.
 */
using UnityEngine;
using System.Collections;

public class geraCenarioFinal : MonoBehaviour {
public GameObject terreno2;
public GameObject terreno3;
public GameObject terreno4;
public GameObject posGer;
public int escolhaFase;
	
	// Use this for initialization
	void Start () {
	// Integer Random.Range excludes 31, so the roll is 1–30: 1–10 gives terreno2, 11–21 terreno3
	// and 22–30 terreno4. The same choice repeats for every entry into this instance.
	escolhaFase = Random.Range(1,31);
	}
	
void OnTriggerEnter (Collider other)
		{
		if(other.tag == "jogador")
			{
			if(escolhaFase <= 10) Instantiate(terreno2, posGer.transform.position, posGer.transform.rotation);
				if(escolhaFase >= 11 && escolhaFase <= 21) Instantiate(terreno3, posGer.transform.position, posGer.transform.rotation);
					if(escolhaFase >= 22 && escolhaFase <= 31) Instantiate(terreno4, posGer.transform.position, posGer.transform.rotation);
			StartCoroutine(destruirCen());
			}
		}
		
IEnumerator destruirCen()
	{
	yield return new WaitForSeconds(6);
	Destroy(gameObject);
	}
}
