/*
 * Starts with camera2 off. When a "jogador" collider enters, it switches from cameraC to camera2,
 * stops cameraC's audio and plays fim.
 */
using UnityEngine;

public class fimGame : MonoBehaviour {
	
	public GameObject cameraC;
	public GameObject camera2;
	public AudioClip fim;
	
	public void Start(){
		camera2.active=false;
	}
	
	public void OnTriggerEnter(Collider other){
		if (other.tag=="jogador"){
			cameraC.active=false;
			cameraC.audio.Stop();
			camera2.active=true;
			audio.PlayOneShot(fim);
		}
	}
	
}
