/*
 * Runs a menu where the player steps through six bikes, buys locked ones with a saved cash
 * balance, rides one off, then picks a view and a stage before a scene loads. posicao (1 to 6) is
 * the shared state: Update redraws the action buttons from it every frame, and each mouse click
 * raycasts into the scene and branches on the hit object's tag to navigate, buy, ride or choose.
 * Only one bike instance sits on the platform at a time, because each navigation step destroys it
 * and instantiates the neighbour. Menu steps happen by moving this object to fixed x/y positions,
 * and choices persist in the PlayerPrefs keys "moto", "view", "fase", "cash" and moto<N>buy.
 */
using UnityEngine;
using System.Collections;

public class escolha : MonoBehaviour {

	/// <summary>
	/// Read by faseLonge, fasePerto and faseFP to pick a scene by range: up to 50, 51 to 100, or
	/// 101 to 150. A value above 150 matches none of their branches.
	/// </summary>
	public int escolhaFase;
	/// <summary>
	/// Set by the longe, perto and fps clicks. The stage clicks compare it to choose a scene, so a
	/// stage clicked while it holds none of those three loads nothing.
	/// </summary>
	public string escolhaView;
	/// <summary>
	/// Index of the bike on display, 1 to 6. Navigation moves it one step per click, and every
	/// branch in Update and the click handler keys on it.
	/// </summary>
	public int posicao=1;
	public GameObject nextB;
	public GameObject backB;
	public AudioClip selectlado;
	/// <summary>
	/// Spawn point for every bike except the sixth, which is spawned at posInstHarley.
	/// </summary>
	public GameObject posInst;
	public GameObject posInstHarley;
	/// <summary>
	/// letB and buyB always get the same tag in a frame, so a hit on either collider takes the same
	/// branch. The tag is "go" when the bike is free or owned, and "buy" otherwise.
	/// </summary>
	public GameObject letB;
	public GameObject buyB;
	public GameObject riscado;

	public GameObject moto1;
	public GameObject moto2;
	public GameObject moto3;
	public GameObject moto4;
	public GameObject moto5;
	public GameObject moto6;

	/// <summary>
	/// Live bike instances. Only the one for the current posicao exists at a time; the others are
	/// null or point to destroyed objects.
	/// </summary>
	public GameObject moto1_i;
	public GameObject moto2_i;
	public GameObject moto3_i;
	public GameObject moto4_i;
	public GameObject moto5_i;
	public GameObject moto6_i;

	public GameObject speed1;
	public GameObject speed2;
	public GameObject speed3;
	public GameObject speed4;
	public GameObject speed5;
	public GameObject speed6;

	public GameObject preco1;
	public GameObject preco2;
	public GameObject preco3;
	public GameObject preco4;
	public GameObject preco5;
	public GameObject preco6;


	public GameObject view;
	public AudioClip brum;
	public AudioClip dinheiro;
	public AudioClip error;
	public GameObject loading;
	/// <summary>
	/// Working copy of the "cash" balance, used during a purchase before it is written back.
	/// </summary>
	public int cash2;
	
	/// <summary>
	/// Keeps the screen awake and shows bike 1 to match the starting posicao of 1. The bike is
	/// parented under the object named "plataforma".
	/// </summary>
	public void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		moto1_i = Instantiate(moto1, posInst.transform.position, posInst.transform.rotation) as GameObject;
		moto1_i.transform.parent = GameObject.Find("plataforma").transform;
	}
	
	/// <summary>
	/// Recomputes button state every frame from posicao and the saved purchase flags. A purchase
	/// made by a click therefore shows up as owned on the next frame, with no extra bookkeeping.
	/// </summary>
	public void Update() {

		// Bike 1 needs no purchase, so it always gets the ride button and the "go" tag.
		if (posicao==1)
		{
			letB.transform.renderer.enabled=true;
			buyB.transform.renderer.enabled=false;
			riscado.transform.renderer.enabled=false;
			letB.tag="go";
			buyB.tag="go";
		}

		// Bikes 2 to 6 start with the "buy" tag. They switch to "go", with riscado shown, once the
		// key moto<N>buy equals 1; a missing key reads as 0 and the bike stays locked.
		if (posicao==2)
		{
			letB.transform.renderer.enabled=false;
			buyB.transform.renderer.enabled=true;
			riscado.transform.renderer.enabled=false;
			letB.tag="buy";
			buyB.tag="buy";
			if (PlayerPrefs.GetInt("moto2buy")==1){
				letB.transform.renderer.enabled=true;
				buyB.transform.renderer.enabled=false;
				riscado.transform.renderer.enabled=true;
				letB.tag="go";
				buyB.tag="go";
			}
		}

		if (posicao==3)
		{
			letB.transform.renderer.enabled=false;
			buyB.transform.renderer.enabled=true;
			riscado.transform.renderer.enabled=false;
			letB.tag="buy";
			buyB.tag="buy";
			if (PlayerPrefs.GetInt("moto3buy")==1){
				letB.transform.renderer.enabled=true;
				buyB.transform.renderer.enabled=false;
				riscado.transform.renderer.enabled=true;
				letB.tag="go";
				buyB.tag="go";
			}
		}

		if (posicao==4)
		{
			letB.transform.renderer.enabled=false;
			buyB.transform.renderer.enabled=true;
			riscado.transform.renderer.enabled=false;
			letB.tag="buy";
			buyB.tag="buy";
			if (PlayerPrefs.GetInt("moto4buy")==1){
				letB.transform.renderer.enabled=true;
				buyB.transform.renderer.enabled=false;
				riscado.transform.renderer.enabled=true;
				letB.tag="go";
				buyB.tag="go";
			}
		}

		if (posicao==5)
		{
			letB.transform.renderer.enabled=false;
			buyB.transform.renderer.enabled=true;
			riscado.transform.renderer.enabled=false;
			letB.tag="buy";
			buyB.tag="buy";
			if (PlayerPrefs.GetInt("moto5buy")==1){
				letB.transform.renderer.enabled=true;
				buyB.transform.renderer.enabled=false;
				riscado.transform.renderer.enabled=true;
				letB.tag="go";
				buyB.tag="go";
			}
		}

		if (posicao==6)
		{
			letB.transform.renderer.enabled=false;
			buyB.transform.renderer.enabled=true;
			riscado.transform.renderer.enabled=false;
			letB.tag="buy";
			buyB.tag="buy";
			if (PlayerPrefs.GetInt("moto6buy")==1){
				letB.transform.renderer.enabled=true;
				buyB.transform.renderer.enabled=false;
				riscado.transform.renderer.enabled=true;
				letB.tag="go";
				buyB.tag="go";
			}
		}
		
		// A click is resolved by a physics raycast from the main camera through the mouse
		// position. Only a collider that is hit can trigger a branch, and its transform's tag
		// picks the action.
		if (Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit)) {
			//MOTOS
				if (hit.transform.tag=="go"){
					if(posicao==1){
						PlayerPrefs.SetInt ("moto",1);
						StartCoroutine(pilotar1(moto1_i));
					}
					if(posicao==2){
						PlayerPrefs.SetInt ("moto",2);
						StartCoroutine(pilotar1(moto2_i));
					}
					if(posicao==3){
						PlayerPrefs.SetInt ("moto",3);
						StartCoroutine(pilotar1(moto3_i));
					}
					if(posicao==4){
						PlayerPrefs.SetInt ("moto",4);
						StartCoroutine(pilotar1(moto4_i));
					}
					if(posicao==5){
						PlayerPrefs.SetInt ("moto",5);
						StartCoroutine(pilotar1(moto5_i));
					}
					if(posicao==6){
						PlayerPrefs.SetInt ("moto",6);
						StartCoroutine(pilotar1(moto6_i));
					}
				}
				// Each check tests cash greater than the price minus one, so the balance must be
				// at least the price. For example, cash 300 at posicao 3 passes 300 > 299 and
				// leaves 0. Prices for bikes 2 to 6 are 100, 300, 500, 600 and 800.
				if (hit.transform.tag=="buy"){
					// The else binds to the inner cash check, so the error clip plays only when
					// posicao matches and cash is short. The same shape repeats for each later
					// position.
					if (posicao==2)
						if (PlayerPrefs.GetInt("cash") > 99)
					{
						cash2 = PlayerPrefs.GetInt("cash");
						cash2 = cash2 - 100;
						PlayerPrefs.SetInt("cash", cash2);
						audio.PlayOneShot(dinheiro);
						PlayerPrefs.SetInt("moto2buy", 1);
					}
					else
						audio.PlayOneShot(error);
					if (posicao==3)
						if(PlayerPrefs.GetInt("cash")>299){
							cash2 = PlayerPrefs.GetInt("cash");
							cash2 = cash2 - 300;
							PlayerPrefs.SetInt("cash", cash2);
							audio.PlayOneShot(dinheiro);
							PlayerPrefs.SetInt("moto3buy", 1);
						}
						else
							audio.PlayOneShot(error);
					if (posicao==4)
						if(PlayerPrefs.GetInt("cash")>499){
							cash2 = PlayerPrefs.GetInt("cash");
							cash2 = cash2 - 500;
							PlayerPrefs.SetInt("cash", cash2);
							audio.PlayOneShot(dinheiro);
							PlayerPrefs.SetInt("moto4buy", 1);
						}
						else
							audio.PlayOneShot(error);
					if (posicao==5)
						if(PlayerPrefs.GetInt("cash")>599){
							cash2 = PlayerPrefs.GetInt("cash");
							cash2 = cash2 - 600;
							PlayerPrefs.SetInt("cash", cash2);
							audio.PlayOneShot(dinheiro);
							PlayerPrefs.SetInt("moto5buy", 1);
						}
						else
							audio.PlayOneShot(error);
					if (posicao==6)
						if(PlayerPrefs.GetInt("cash")>799){
							cash2 = PlayerPrefs.GetInt("cash");
							cash2 = cash2 - 800;
							PlayerPrefs.SetInt("cash", cash2);
							audio.PlayOneShot(dinheiro);
							PlayerPrefs.SetInt("moto6buy", 1);
						}
						else
							audio.PlayOneShot(error);
				}
			//next buttom
				if (hit.transform.tag=="next")
					if(posicao==5){
						// Step 5 to 6 spawns the sixth bike at posInstHarley and hides the next
						// button, because 6 is the last bike. It also turns off speed4, speed5 and
						// preco5.
						audio.PlayOneShot(selectlado);
						Destroy(moto5_i);
						moto6_i = Instantiate(moto6, posInstHarley.transform.position, posInstHarley.transform.rotation) as GameObject;
						moto6_i.transform.parent = GameObject.Find("plataforma").transform;
						posicao = posicao + 1;
						nextB.transform.renderer.enabled=false;
						speed6.transform.renderer.enabled=true;
						speed5.transform.renderer.enabled=false;
						speed4.transform.renderer.enabled=false;
						preco5.transform.renderer.enabled=false;
						preco6.transform.renderer.enabled=true;
						}
				// The next checks are ordered from 5 down to 1 so that one click advances only one
				// step. At 2, the check for 2 makes posicao 3, and the checks for 2 and 1 that
				// follow no longer match.
				if (hit.transform.tag=="next")
					if(posicao==4){
						audio.PlayOneShot(selectlado);
						Destroy(moto4_i);
						moto5_i = Instantiate(moto5, posInst.transform.position, posInst.transform.rotation) as GameObject;
						moto5_i.transform.parent = GameObject.Find("plataforma").transform;
						posicao = posicao + 1;
						speed5.transform.renderer.enabled=true;
						preco4.transform.renderer.enabled=false;
						preco5.transform.renderer.enabled=true;
						}
				if (hit.transform.tag=="next")
					if(posicao==3){
						audio.PlayOneShot(selectlado);
						Destroy(moto3_i);
						moto4_i = Instantiate(moto4, posInst.transform.position, posInst.transform.rotation) as GameObject;
						moto4_i.transform.parent = GameObject.Find("plataforma").transform;
						posicao = posicao + 1;
						speed4.transform.renderer.enabled=true;
						preco3.transform.renderer.enabled=false;
						preco4.transform.renderer.enabled=true;
						}
				if (hit.transform.tag=="next")
					if(posicao==2){
						audio.PlayOneShot(selectlado);
						Destroy(moto2_i);
						moto3_i = Instantiate(moto3, posInst.transform.position, posInst.transform.rotation) as GameObject;
						moto3_i.transform.parent = GameObject.Find("plataforma").transform;
						posicao = posicao + 1;
						speed3.transform.renderer.enabled=true;
						preco2.transform.renderer.enabled=false;
						preco3.transform.renderer.enabled=true;
						}
				if (hit.transform.tag=="next")
					if(posicao==1){
						// Leaving bike 1 reveals the back button, which stays hidden only while
						// posicao is 1.
						audio.PlayOneShot(selectlado);
						Destroy(moto1_i);
						moto2_i = Instantiate(moto2, posInst.transform.position, posInst.transform.rotation) as GameObject;
						moto2_i.transform.parent = GameObject.Find("plataforma").transform;
						backB.transform.renderer.enabled=true;
						posicao = posicao + 1;
						speed2.transform.renderer.enabled=true;
						preco1.transform.renderer.enabled=false;
						preco2.transform.renderer.enabled=true;
					}
				// The back checks run upward from 2 to 6 for the same reason. After 3 becomes 2,
				// the later checks for 4, 5 and 6 fail, so a click moves back exactly one step.
				if (hit.transform.tag=="back")
					if (posicao==2){
						audio.PlayOneShot(selectlado);
						Destroy(moto2_i);
						moto1_i = Instantiate(moto1, posInst.transform.position, posInst.transform.rotation) as GameObject;
						moto1_i.transform.parent = GameObject.Find("plataforma").transform;
						posicao = posicao - 1;
						// Returning to bike 1 hides the back button again.
						backB.transform.renderer.enabled=false;
						speed1.transform.renderer.enabled=true;
						speed2.transform.renderer.enabled=false;
						preco1.transform.renderer.enabled=true;
						preco2.transform.renderer.enabled=false;
						}
				if (hit.transform.tag=="back")
					if (posicao==3){
						audio.PlayOneShot(selectlado);
						Destroy(moto3_i);
						moto2_i = Instantiate(moto2, posInst.transform.position, posInst.transform.rotation) as GameObject;
						moto2_i.transform.parent = GameObject.Find("plataforma").transform;
						speed2.transform.renderer.enabled=true;
						speed3.transform.renderer.enabled=false;
						preco2.transform.renderer.enabled=true;
						preco3.transform.renderer.enabled=false;
						posicao = posicao - 1;
						}
				if (hit.transform.tag=="back")
					if (posicao==4){
						audio.PlayOneShot(selectlado);
						Destroy(moto4_i);
						moto3_i = Instantiate(moto3, posInst.transform.position, posInst.transform.rotation) as GameObject;
						moto3_i.transform.parent = GameObject.Find("plataforma").transform;
						speed3.transform.renderer.enabled=true;
						speed4.transform.renderer.enabled=false;
						preco3.transform.renderer.enabled=true;
						preco4.transform.renderer.enabled=false;
						posicao = posicao - 1;
						}
				if (hit.transform.tag=="back")
					if (posicao==5){
						audio.PlayOneShot(selectlado);
						Destroy(moto5_i);
						moto4_i = Instantiate(moto4, posInst.transform.position, posInst.transform.rotation) as GameObject;
						moto4_i.transform.parent = GameObject.Find("plataforma").transform;
						speed4.transform.renderer.enabled=true;
						speed5.transform.renderer.enabled=false;
						preco4.transform.renderer.enabled=true;
						preco5.transform.renderer.enabled=false;
						posicao = posicao - 1;
						}
				if (hit.transform.tag=="back")
					if (posicao==6){
						audio.PlayOneShot(selectlado);
						Destroy(moto6_i);
						moto5_i = Instantiate(moto5, posInst.transform.position, posInst.transform.rotation) as GameObject;
						moto5_i.transform.parent = GameObject.Find("plataforma").transform;
						// Returning from 6 to 5 restores the next button that step 5 to 6 hid.
						// Bike 5 is spawned at the regular posInst.
						nextB.transform.renderer.enabled=true;
						posicao = posicao - 1;
						speed5.transform.renderer.enabled=true;
						speed6.transform.renderer.enabled=false;
						preco5.transform.renderer.enabled=true;
						preco6.transform.renderer.enabled=false;
						}
				// Each view click saves "view", keeps the choice in escolhaView for the stage
				// clicks, and moves this object to x 25, y -58. The two writes give the same
				// result as one combined assignment.
				if (hit.transform.tag=="longe") {
					PlayerPrefs.SetString ("view","longe");
					audio.PlayOneShot(selectlado);
					escolhaView="longe";
					Vector3 v = this.transform.position;
						v.x = 25;
					this.transform.position = v;
					
					Vector3 v2= this.transform.position;
						v2.y = -58;
					this.transform.position = v2;
					StartCoroutine(chamarCross());
					
				}
				if (hit.transform.tag=="perto") {
					PlayerPrefs.SetString ("view","perto");
					audio.PlayOneShot(selectlado);
					escolhaView="perto";
					Vector3 v = this.transform.position;
						v.x = 25;
					this.transform.position = v;
					
					Vector3 v2= this.transform.position;
						v2.y = -58;
					this.transform.position = v2;
					StartCoroutine(chamarCross());
				}
				if (hit.transform.tag=="fps") {
					PlayerPrefs.SetString ("view","fps");
					audio.PlayOneShot(selectlado);
					escolhaView="fps";
					Vector3 v = this.transform.position;
						v.x = 25;
					this.transform.position = v;
					
					Vector3 v2= this.transform.position;
						v2.y = -58;
					this.transform.position = v2;
					StartCoroutine(chamarCross());
				}
					
				// A stage click saves "fase", moves this object to y -95, then loads the scene
				// named by stage and view. The stage 1 close-view scene is named fase1_pertoo,
				// while stages 2 and 3 use _perto.
				if (hit.transform.tag=="fase1"){
					PlayerPrefs.SetInt ("fase",1);
					audio.PlayOneShot(selectlado);
					Vector3 v = this.transform.position;
						v.x = 25;
					this.transform.position = v;
					
					Vector3 v2= this.transform.position;
						v2.y = -95;
					this.transform.position = v2;

					if (escolhaView=="longe"){
						Application.LoadLevel("fase1_longe");
					}
					if (escolhaView=="perto"){
						Application.LoadLevel("fase1_pertoo");
					}
					if (escolhaView=="fps"){
						Application.LoadLevel("fase1_fps");
					}

				}
				// Works like stage 1, and also logs which scene it loads.
				if (hit.transform.tag=="fase2"){
					PlayerPrefs.SetInt ("fase",2);
					audio.PlayOneShot(selectlado);
					Vector3 v = this.transform.position;
						v.x = 25;
					this.transform.position = v;
					
					Vector3 v2= this.transform.position;
						v2.y = -95;
					this.transform.position = v2;
						if (escolhaView=="longe"){
							Application.LoadLevel("fase2_longe");
							Debug.Log("FASE 2 LONGE");}
						
						if (escolhaView=="perto"){
							Application.LoadLevel("fase2_perto");
							Debug.Log("FASE 2 PERTO");}
						
						if (escolhaView=="fps"){
							Application.LoadLevel("fase2_fps");
							Debug.Log("FASE 2 FPS");}
					}
					
				if (hit.transform.tag=="fase3"){
					PlayerPrefs.SetInt ("fase",3);
					audio.PlayOneShot(selectlado);
					Vector3 v = this.transform.position;
						v.x = 25;
					this.transform.position = v;
					
					Vector3 v2= this.transform.position;
						v2.y = -95;
					this.transform.position = v2;
						if (escolhaView=="longe"){
							Application.LoadLevel("fase3_longe");
							Debug.Log("FASE 3 LONGE");}
						
						if (escolhaView=="perto"){
							Application.LoadLevel("fase3_perto");
							Debug.Log("FASE 3 PERTO");}
						
						if (escolhaView=="fps"){
							Application.LoadLevel("fase3_fps");
							Debug.Log("FASE 3 FPS");}
					}		
			}
		}
	}

	/// <summary>
	/// Waits 0.2 seconds and then ends; the view clicks start it after moving this object.
	/// </summary>
	public IEnumerator chamarCross(){
		yield return new WaitForSeconds(0.2f);
	}

	/// <summary>
	/// Opens a store page through Application.OpenURL, then waits one second.
	/// </summary>
	public IEnumerator selecionaProp(){
		Application.OpenURL("market://details?id=com.norlador.car.racing");
		yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// Plays the bike's animation and engine clip. After half a second it destroys that bike
	/// instance and moves this object to x 25, y -23, the next menu position.
	/// </summary>
	public IEnumerator pilotar1(GameObject moto){
		moto.animation.Play();
		audio.PlayOneShot(brum);
		yield return new WaitForSeconds(0.5f);
		Destroy(moto);
		Vector3 v = this.transform.position;
		v.x = 25;
		this.transform.position = v;
		Vector3 v2 = this.transform.position;
		v2.y = -23;
		this.transform.position = v2;
	}

	/// <summary>
	/// Plays the loading animation, waits 0.6 seconds, then picks a far-view scene by escolhaFase:
	/// up to 50 loads stage 1, 51 to 100 loads stage 3, and 101 to 150 loads stage 2. "fase" is
	/// written as 1 in every branch; for example, 75 loads fase3_longe.
	/// </summary>
	public IEnumerator faseLonge(){
		loading.animation.Play();
		yield return new WaitForSeconds(0.6f);
		if (escolhaFase<=50){
			PlayerPrefs.SetInt("fase",1);
			Application.LoadLevel("fase1_longe");
		}
		if (escolhaFase>=51 && escolhaFase <=100)
		{
			PlayerPrefs.SetInt("fase",1);
			Application.LoadLevel("fase3_longe");
		}
		if (escolhaFase >=101 && escolhaFase <=150)
		{
			PlayerPrefs.SetInt("fase",1);
			Application.LoadLevel("fase2_longe");
		}
	}

	
	/// <summary>
	/// Uses the same range mapping as faseLonge for the close-view scenes, writing "fase" as 2. For
	/// example, escolhaFase 120 loads fase2_perto.
	/// </summary>
	public IEnumerator fasePerto(){
		loading.animation.Play();
		yield return new WaitForSeconds(0.6f);
		if (escolhaFase<=50){
			PlayerPrefs.SetInt("fase",2);
			Application.LoadLevel("fase1_pertoo");
		}
		if (escolhaFase>=51 && escolhaFase <=100)
		{
			PlayerPrefs.SetInt("fase",2);
			Application.LoadLevel("fase3_perto");
		}
		if (escolhaFase >=101 && escolhaFase <=150)
		{
			PlayerPrefs.SetInt("fase",2);
			Application.LoadLevel("fase2_perto");
		}
	}
	
	/// <summary>
	/// Uses the same mapping for the first-person scenes, writing "fase" as 3. A value above 150
	/// matches no branch and loads nothing after the wait.
	/// </summary>
	public IEnumerator faseFP(){
		loading.animation.Play();
		yield return new WaitForSeconds(0.6f);
		if (escolhaFase<=50){
			PlayerPrefs.SetInt("fase",3);
			Application.LoadLevel("fase1_fps");
		}
		if (escolhaFase>=51 && escolhaFase <=100)
		{
			PlayerPrefs.SetInt("fase",3);
			Application.LoadLevel("fase3_fps");
		}
		if (escolhaFase >=101 && escolhaFase <=150)
		{
			PlayerPrefs.SetInt("fase",3);
			Application.LoadLevel("fase2_fps");
		}
	}
}
