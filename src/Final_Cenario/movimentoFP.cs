/*
 * Each physics step, moves the object forward along Z by deslocamento and pushes it sideways with
 * a force scaled from the device's tilt. Speed is driven by the PlayerPrefs key acelerando. When
 * its value changes, all running coroutines stop and acelerar, desacelerar or freiar starts for
 * true, false or freiar. Each of these also switches the acelerando object and the engine audio.
 */
using UnityEngine;
using System.Collections;

public class movimentoFP : MonoBehaviour {
	
	public float movimentoZ=0;
	public Vector3 movimento;
	public float horizontal = 0.0f;
	public float vertical = 0.0f;
    public float speed = 0.0f;
    public float deslocamento = 0.0f;
    public float deslocamentoMaximo = 0.0f;
    public bool empinando = false;
    public float posAtual = 0.0f;
	public GameObject acelerando;
	public AudioClip freiando; 
	public string acelerarBool;
	
	// Use this for initialization
	void Start () {
	PlayerPrefs.SetString("bateu", "false");
	// nada matches none of the three states, so no speed coroutine starts until another value is
	// written.
	PlayerPrefs.SetString("acelerando", "nada");
	}
	
	 void FixedUpdate () 
    {
	// Comparing against the previous step's value means each state change starts its coroutine
	// once, not on every step.
	string anterior = acelerarBool;
	acelerarBool = PlayerPrefs.GetString("acelerando");
	posAtual = this.horizontal;
	movimentoZ = movimentoZ + deslocamento;
	this.transform.position = 
		new Vector3(
			this.transform.position.x,
			this.transform.position.y,
			movimentoZ
		);
		this.horizontal = Input.acceleration.x;
		posAtual = posAtual + this.horizontal;
		
		movimento = new Vector3(horizontal, 0.0f, 0.0f);
		rigidbody.AddForce(movimento * speed);
		if(anterior != acelerarBool) StopAllCoroutines();
		if(acelerarBool == "true" && anterior != acelerarBool)
			{
			audio.Stop();
			acelerando.gameObject.SetActive(true);
			StartCoroutine(acelerar());
			}
		if(acelerarBool == "false" && anterior != acelerarBool)
			{
			acelerando.gameObject.SetActive(false);
			audio.Play();
			StartCoroutine(desacelerar());
			}
		if(acelerarBool == "freiar" && anterior != acelerarBool)
			{
			audio.Stop();
			acelerando.gameObject.SetActive(false);
			StartCoroutine(freiar());
			}
	}
    void OntriggerEnter(Collider other)
		{
		if(other.tag == "obs")
				{
				
				}
		}
    	
		IEnumerator pararCorrida()
		{
			yield return new WaitForSeconds(2);
	
		}
	IEnumerator acelerar()
		{
		while (deslocamento<deslocamentoMaximo)
			{
			yield return new WaitForSeconds(.1f);
			// In a coroutine, Time.deltaTime is the frame's delta; at 60 fps this adds about
			// 0.0033 every 0.1 s until deslocamentoMaximo is reached.
			deslocamento = deslocamento + .2f*Time.deltaTime;
			}
		}
	IEnumerator desacelerar()
		{
		while (deslocamento>.2f)
			{
			yield return new WaitForSeconds(.1f);
			// Coasting removes 0.002 every 0.1 s and stops once deslocamento is at or below 0.2.
			deslocamento = deslocamento - .002f;
			}
		}
	IEnumerator freiar()
		{
		while (deslocamento>.2f)
			{
			yield return new WaitForSeconds(.01f);
			deslocamento = deslocamento - .2f*Time.deltaTime;
			}
		}
}
