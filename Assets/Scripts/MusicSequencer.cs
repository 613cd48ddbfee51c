/*
 * Plays the clips in blockList one after another. When a clip finishes, it moves to the next clip,
 * or back to loopBlock after the last one. The matching pitchList entry goes into the static
 * currentPitch.
 */
using UnityEngine;

public class MusicSequencer : MonoBehaviour {
	
	
	
	public AudioClip[] blockList;
	public float[] pitchList;
	public int loopBlock;
	
	private int currentBlock;
	public static float currentPitch = 1;
		
	// Use this for initialization
	void Start () {
		  
		audio.clip =  blockList[currentBlock];
		currentPitch = pitchList[currentBlock]; 
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!audio.isPlaying)
		{
			currentBlock++;
			
			// For example, with 4 blocks and loopBlock 1, the play order is 0, 1, 2, 3, 1, 2, 3
			// and so on.
			if(currentBlock >= blockList.Length)
			{
				currentBlock = loopBlock;
			}	
			
			audio.clip = blockList[currentBlock];
			currentPitch = pitchList[currentBlock];
			audio.Play();
		}
	}
}
