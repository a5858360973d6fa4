/*
 * Uses the same speed scheme as movimentoFP but runs every frame in Update: Z advances by
 * deslocamento, tilt pushes the rigidbody sideways, and changes to acelerando in PlayerPrefs swap
 * the speed coroutine. It also animates carcaca, leaning left or right on strong tilt. When the
 * tilt falls back inside ±0.15, it plays the matching return animation.
 */
using UnityEngine;
using System.Collections;

public class movimentoPlayer : MonoBehaviour {
	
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
	public GameObject carcaca;
	public GameObject posrotinicial;
	
	public string direcao;
	public string acelerarBool;
	
	// Use this for initialization
	void Start () {
	PlayerPrefs.SetString("bateu", "false");
	PlayerPrefs.SetString("acelerando", "nada");
	audio.Play();
	}
	
	// Update is called once per frame
	
	 void Update () 
    {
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
	// posAtual becomes the previous frame's tilt plus the current one, so posAtual < horizontal
	// holds only when the previous tilt was negative.
	posAtual = posAtual + this.horizontal;
	
	// For example, a previous tilt of -0.1 and a current one of -0.3 give posAtual -0.4, so the
	// left lean plays; a previous tilt of +0.1 gives -0.2, so it does not.
	if(posAtual < horizontal && horizontal < -.15f)
			{
			virarEsquerda();
			direcao = "esquerda";	
			}
	if(posAtual > horizontal && horizontal > .15f)
			{
			virarDireita();
			direcao = "direita";
			}
	
	// Inside the dead zone, the return animation for the last direcao is replayed every frame,
	// since direcao is never cleared.
	if(horizontal < .150f && horizontal > -.150f)
		{
		if(direcao == "esquerda") carcaca.animation.Play("voltar_esquerda");
		if(direcao == "direita") carcaca.animation.Play("voltar_direita");
		}
		
		movimento = new Vector3(this.horizontal, 0.0f, 0.0f);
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
    
    IEnumerator acelerar()
		{
		while (deslocamento<deslocamentoMaximo)
			{
			yield return new WaitForSeconds(.1f);
			deslocamento = deslocamento + .2f*Time.deltaTime;
			}
		}
	
	IEnumerator desacelerar()
		{
		while (deslocamento>.2f)
			{
			yield return new WaitForSeconds(.1f);
			deslocamento = deslocamento - .002f;
			}
		}
		
	IEnumerator freiar()
		{
		while (deslocamento>.2f)
			{
			yield return new WaitForSeconds(.01f);
			// Braking removes 0.5 × deltaTime every 0.01 s and stops at 0.2.
			deslocamento = deslocamento - .5f*Time.deltaTime;
			}
		}
		
	IEnumerator pararCorrida()
		{
			yield return new WaitForSeconds(4);
		}
		
		void virarEsquerda()
		{
		carcaca.animation.Play("so_esquerda");
		}
		
		void virarDireita()
		{
		carcaca.animation.Play("so_direita");
		}
}
