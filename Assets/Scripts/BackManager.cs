/*
 * Plays menu animations from a static layer counter that all instances share and the static
 * methods change. Each Update queues animationList[layer] and steps the counter down by one until
 * it reaches 0.
 */
using UnityEngine;

public class BackManager : MonoBehaviour {

	public GameObject animTarget;
	public string[] animationList;
	
	static int menuLayer =0;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(menuLayer == 0){
		}
		else{
			// animationList needs an entry for every layer value above 0 that gets set.
			animTarget.animation.PlayQueued(animationList[menuLayer]);
		menuLayer--;}
	}
	
	public static void IncreaseMenuLayer()
	{
		menuLayer++;
	}
	
	public static void DecreaseMenuLayer()
	{
		menuLayer--;
	}
	
	public static void SetMenuLayer(int layer)
	{
		menuLayer = layer;
	}
}
