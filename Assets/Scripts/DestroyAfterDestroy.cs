/*
 * When this object is destroyed, it also destroys every object listed in killObjects.
 */
using UnityEngine;

public class DestroyAfterDestroy : MonoBehaviour {
  public GameObject[] killObjects;

  void OnDestroy () {
    //For destroying other objects
    foreach(GameObject kill in killObjects) {
      Destroy(kill);
    }
  }

}
