/*
 * Scrolls a layer left by interval times speedMultiplier on each Tick. cameraTrans must be set
 * before then.
 */
using UnityEngine;

public class ParallaxLayer : MonoBehaviour {
	
	public float xDistanceToTranslate = 100;
	public float pieceSize = 25;
	
	public float speedMultiplier;
	public Transform[] pieces;
	private int frontPiece;

	public static Transform cameraTrans;

	// Use this for initialization
	void Start () {
		frontPiece = pieces.Length - 1;
	}
	
	public void Tick (float interval) {
            transform.Translate(-interval*speedMultiplier, 0, 0);
			
	        // Near the camera, the next piece in circular order jumps pieceSize times the piece
	        // count; 4 pieces of 25 jump 100.
	        if(pieces[frontPiece].position.x < cameraTrans.position.x + pieceSize * 4){
	            if(frontPiece == pieces.Length-1)
	                frontPiece = 0;
	            else
	                frontPiece += 1;
	            pieces[frontPiece].Translate(pieceSize*pieces.Length, 0, 0, Space.Self);
	        }
	}
}
