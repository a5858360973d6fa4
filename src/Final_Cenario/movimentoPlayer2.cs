/*
 * Moves this object 0.2 units toward negative Z each physics step, keeping X and Y; Z is taken
 * from movimentoZ, not from the current position.
 */
using UnityEngine;

public class movimentoPlayer2 : MonoBehaviour {
	
	public float movimentoZ=0;
    public float speed = 0.0f;
	
	 void FixedUpdate () 
    {
	
	movimentoZ = movimentoZ-0.2f;
	this.transform.position = 
		new Vector3(
			this.transform.position.x,
			this.transform.position.y,
			movimentoZ
		);
	
	}
}
