using UnityEngine;

public class intro : MonoBehaviour {
public int escolhaFase;
	
	// Use this for initialization
	void Start () {
	// The upper bound is excluded, so this gives 1 to 149. The menu3 band then covers 101-149.
	escolhaFase = Random.Range(1,150);
	}
	
	// Update is called once per frame
	void Update () {
	// This runs every frame until the load takes effect, but escolhaFase is fixed in Start, so the
	// same scene is requested each time.
	if(escolhaFase <= 50) Application.LoadLevel("menu1");
		if(escolhaFase >= 51 && escolhaFase <=100) Application.LoadLevel("menu2");
			if(escolhaFase >= 101 && escolhaFase <=150) Application.LoadLevel("menu3");
	}
}
