using UnityEngine;

public class AddObjectToPlayerOnDestroy : MonoBehaviour {

public GameObject objectToAdd;

/// <summary>
/// Spawns objectToAdd at the Player1-tagged object and parents it there, so it follows that player.
/// </summary>
private void OnDestroy() {
   // Nothing is added while a level load clears the scene, or once Player1 is gone.
   if (Application.isLoadingLevel || !GameObject.FindGameObjectWithTag("Player1")) return;
   GameObject flower = Instantiate(objectToAdd,
    GameObject.FindGameObjectWithTag("Player1").transform.position,
    objectToAdd.transform.rotation) as GameObject;
   // Parenting after Instantiate keeps the world position just set, placing the new object on top
   // of Player1.
   flower.transform.parent = GameObject.FindGameObjectWithTag("Player1").transform;
  }
	
}
