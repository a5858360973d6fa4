/*
 * Runs a countdown in seconds and draws it with three banks of ten digit objects, hundreds c0–c9,
 * tens d0–d9 and units u0–u9, by enabling one renderer per bank. Start hides every digit, stores
 * 70 in the PlayerPrefs key tempo_corrida and schedules tempo once a second. Each tick decrements
 * that key and splits the value into digits, passing it from tempo to dezenas to unidades; each
 * step clears its bank before enabling one digit. Reaching zero sets bateu to true, plays gameOver
 * and shows timesup.
 */
using UnityEngine;

public class hudTempo : MonoBehaviour {

/// <summary>
/// Hundreds digits; after a tick with a value of 0–999, the c renderer matching the hundreds place
/// is the only one enabled.
/// </summary>
public GameObject c0;
public GameObject c1;
public GameObject c2;
public GameObject c3;
public GameObject c4;
public GameObject c5;
public GameObject c6;
public GameObject c7;
public GameObject c8;
public GameObject c9;

/// <summary>
/// Tens digits, switched by dezenas.
/// </summary>
public GameObject d0;
public GameObject d1;
public GameObject d2;
public GameObject d3;
public GameObject d4;
public GameObject d5;
public GameObject d6;
public GameObject d7;
public GameObject d8;
public GameObject d9;

/// <summary>
/// Units digits, switched by unidades.
/// </summary>
public GameObject u0;
public GameObject u1;
public GameObject u2;
public GameObject u3;
public GameObject u4;
public GameObject u5;
public GameObject u6;
public GameObject u7;
public GameObject u8;
public GameObject u9;

public int record;
public int resultado;
public int unidade;
public int provisorio;
public GameObject timesup;
public AudioClip gameOver;
/// <summary>
/// Set on the first tick at or below zero, so the game-over sound, the bateu flag and timesup fire
/// only once while the repeating tick keeps counting down.
/// </summary>
public bool acabou = false;




	
	// Use this for initialization
	void Start () {
	// All thirty digits start hidden; the first number appears on the first tick, one second
	// later.
	c0.transform.renderer.enabled = false;
	c1.transform.renderer.enabled = false;
	c2.transform.renderer.enabled = false;
	c3.transform.renderer.enabled = false;
	c4.transform.renderer.enabled = false;
	c5.transform.renderer.enabled = false;
	c6.transform.renderer.enabled = false;
	c7.transform.renderer.enabled = false;
	c8.transform.renderer.enabled = false;
	c9.transform.renderer.enabled = false;
	
	d0.transform.renderer.enabled = false;
	d1.transform.renderer.enabled = false;
	d2.transform.renderer.enabled = false;
	d3.transform.renderer.enabled = false;
	d4.transform.renderer.enabled = false;
	d5.transform.renderer.enabled = false;
	d6.transform.renderer.enabled = false;
	d7.transform.renderer.enabled = false;
	d8.transform.renderer.enabled = false;
	d9.transform.renderer.enabled = false;
	
	u0.transform.renderer.enabled = false;
	u1.transform.renderer.enabled = false;
	u2.transform.renderer.enabled = false;
	u3.transform.renderer.enabled = false;
	u4.transform.renderer.enabled = false;
	u5.transform.renderer.enabled = false;
	u6.transform.renderer.enabled = false;
	u7.transform.renderer.enabled = false;
	u8.transform.renderer.enabled = false;
	u9.transform.renderer.enabled = false;
	// The count is kept in PlayerPrefs rather than in a field, and it is reset to 70 each time
	// this component starts.
	PlayerPrefs.SetInt("tempo_corrida", 70);
		// The first tick runs one second after Start, then every second; this class never calls
		// CancelInvoke, so ticks continue past zero.
		InvokeRepeating("tempo", 1, 1);
		
	}
	
void tempo()
		{
		// Reads, decrements and writes back the stored count; starting from 70, the first tick
		// stores 69.
		PlayerPrefs.SetInt("tempo_corrida",PlayerPrefs.GetInt("tempo_corrida")-1);
		resultado = PlayerPrefs.GetInt("tempo_corrida");
		if(resultado <= 0 && acabou == false)
			{
			acabou = true;
			PlayerPrefs.SetString("bateu", "true");
			audio.PlayOneShot(gameOver);
			timesup.gameObject.SetActive(true);
			}
		// Values below zero or above 999 match no branch, so the display keeps its last state,
		// which stays at 000 after zero.
		if(resultado >= 0 && resultado<=99)
			{
			zerarCentenas();
			c0.transform.renderer.enabled = true;
			dezenas(resultado);
			}
		// Each hundreds branch enables its c digit and passes the remainder below 100 on; for
		// example, 245 enables c2 and calls dezenas(45).
		if(resultado >= 100 && resultado<=199)
			{
			zerarCentenas();
			c1.transform.renderer.enabled = true;
			provisorio = resultado - 100;
			dezenas(provisorio);
			}
		if(resultado >= 200 && resultado<=299)
			{
			zerarCentenas();
			c2.transform.renderer.enabled = true;
			provisorio = resultado - 200;
			dezenas(provisorio);
			}
		if(resultado >= 300 && resultado<=399)
			{
			zerarCentenas();
			c3.transform.renderer.enabled = true;
			resultado = resultado - 300;
			dezenas(resultado);
			}
		if(resultado >= 400 && resultado<=499)
			{
			zerarCentenas();
			c4.transform.renderer.enabled = true;
			resultado = resultado - 400;
			dezenas(resultado);
			}
		if(resultado >= 500 && resultado<=599)
			{
			zerarCentenas();
			c5.transform.renderer.enabled = true;
			resultado = resultado - 500;
			dezenas(resultado);
			}
		if(resultado >= 600 && resultado<=699)
			{
			zerarCentenas();
			c6.transform.renderer.enabled = true;
			resultado = resultado - 600;
			dezenas(resultado);
			}
		if(resultado >= 700 && resultado<=799)
			{
			zerarCentenas();
			c7.transform.renderer.enabled = true;
			resultado = resultado - 700;
			dezenas(resultado);
			}
		if(resultado >= 800 && resultado<=899)
			{
			zerarCentenas();
			c8.transform.renderer.enabled = true;
			resultado = resultado - 800;
			dezenas(resultado);
			}
		if(resultado >= 900 && resultado<=999)
			{
			zerarCentenas();
			c9.transform.renderer.enabled = true;
			resultado = resultado - 900;
			dezenas(resultado);
			}
		}

/// <summary>
/// Shows the tens digit of a value in 0–99 and forwards the units; for example, 69 clears the tens
/// bank, enables d6 and calls unidades(9). Values outside 0–99 change nothing.
/// </summary>
void dezenas(int dezena)
	{
	if(dezena >= 0 && dezena<=9)
			{
			zerarDezena();
			d0.transform.renderer.enabled = true;
			unidade = dezena;
			unidades(unidade);
			}
	if(dezena >= 10 && dezena<=19)
			{
			zerarDezena();
			d1.transform.renderer.enabled = true;
			unidade = dezena - 10;
			unidades(unidade);
			} 
	if(dezena >= 20 && dezena<=29)
			{
			zerarDezena();
			d2.transform.renderer.enabled = true;
			unidade = dezena - 20;
			unidades(unidade);
			} 
	if(dezena >= 30 && dezena<=39)
			{
			zerarDezena();
			d3.transform.renderer.enabled = true;
			unidade = dezena - 30;
			unidades(unidade);
			} 
	if(dezena >= 40 && dezena<=49)
			{
			zerarDezena();
			d4.transform.renderer.enabled = true;
			unidade = dezena - 40;
			unidades(unidade);
			} 
	if(dezena >= 50 && dezena<=59)
			{
			zerarDezena();
			d5.transform.renderer.enabled = true;
			unidade = dezena - 50;
			unidades(unidade);
			} 
	if(dezena >= 60 && dezena<=69)
			{
			zerarDezena();
			d6.transform.renderer.enabled = true;
			unidade = dezena - 60;
			unidades(unidade);
			} 
	if(dezena >= 70 && dezena<=79)
			{
			zerarDezena();
			d7.transform.renderer.enabled = true;
			unidade = dezena - 70;
			unidades(unidade);
			} 
	if(dezena >= 80 && dezena<=89)
			{
			zerarDezena();
			d8.transform.renderer.enabled = true;
			unidade = dezena - 80;
			unidades(unidade);
			} 
	if(dezena >= 90 && dezena<=99)
			{
			zerarDezena();
			d9.transform.renderer.enabled = true;
			unidade = dezena - 90;
			unidades(unidade);
			} 
	}
/// <summary>
/// Clears the bank and enables the units digit for a value of 0–9; any other value leaves the units
/// display unchanged.
/// </summary>
void unidades(int unidad)
	{
	if(unidad == 0)
			{
			zerarUnidade();
			u0.transform.renderer.enabled = true;
			}
	if(unidad == 1)
			{
			zerarUnidade();
			u1.transform.renderer.enabled = true;
			}
	if(unidad == 2)
			{
			zerarUnidade();
			u2.transform.renderer.enabled = true;
			}
	if(unidad == 3)
			{
			zerarUnidade();
			u3.transform.renderer.enabled = true;
			}
	if(unidad == 4)
			{
			zerarUnidade();
			u4.transform.renderer.enabled = true;
			}
	if(unidad == 5)
			{
			zerarUnidade();
			u5.transform.renderer.enabled = true;
			}
	if(unidad == 6)
			{
			zerarUnidade();
			u6.transform.renderer.enabled = true;
			}
	if(unidad == 7)
			{
			zerarUnidade();
			u7.transform.renderer.enabled = true;
			}
	if(unidad == 8)
			{
			zerarUnidade();
			u8.transform.renderer.enabled = true;
			}
	if(unidad == 9)
			{
			zerarUnidade();
			u9.transform.renderer.enabled = true;
			}
	}
/// <summary>
/// Hides every tens digit, so the one enabled next is the only one visible.
/// </summary>
void zerarDezena()
	{
	d0.transform.renderer.enabled = false;
	d1.transform.renderer.enabled = false;
	d2.transform.renderer.enabled = false;
	d3.transform.renderer.enabled = false;
	d4.transform.renderer.enabled = false;
	d5.transform.renderer.enabled = false;
	d6.transform.renderer.enabled = false;
	d7.transform.renderer.enabled = false;
	d8.transform.renderer.enabled = false;
	d9.transform.renderer.enabled = false;
	}
/// <summary>
/// Does the same for the units bank; only unidades calls it.
/// </summary>
void zerarUnidade()
	{
	u0.transform.renderer.enabled = false;
	u1.transform.renderer.enabled = false;
	u2.transform.renderer.enabled = false;
	u3.transform.renderer.enabled = false;
	u4.transform.renderer.enabled = false;
	u5.transform.renderer.enabled = false;
	u6.transform.renderer.enabled = false;
	u7.transform.renderer.enabled = false;
	u8.transform.renderer.enabled = false;
	u9.transform.renderer.enabled = false;
	}
/// <summary>
/// Does the same for the hundreds bank; each hundreds branch in tempo calls it.
/// </summary>
void zerarCentenas()
	{
	c0.transform.renderer.enabled = false;
	c1.transform.renderer.enabled = false;
	c2.transform.renderer.enabled = false;
	c3.transform.renderer.enabled = false;
	c4.transform.renderer.enabled = false;
	c5.transform.renderer.enabled = false;
	c6.transform.renderer.enabled = false;
	c7.transform.renderer.enabled = false;
	c8.transform.renderer.enabled = false;
	c9.transform.renderer.enabled = false;
	}
}
