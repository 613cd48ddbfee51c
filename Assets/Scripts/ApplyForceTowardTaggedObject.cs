using UnityEngine;
   
/// <summary>
/// The rigidbody shortcut used below requires a Rigidbody on this object.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class ApplyForceTowardTaggedObject : MonoBehaviour {

      public string tag;
      public float force;
      public ForceMode forceMode;
      

      /// <summary>
      /// Scales the sideways offset on a bounce; larger values give steeper deflection angles.
      /// </summary>
      public float hitAngle=2;
      
     // Use this for initialization
     void Start () {

      // Get an unit vector toward the object
      Vector3 thrust = (GameObject.FindGameObjectWithTag(tag).transform.position-transform.position).normalized;

      // Add it to the cube
      rigidbody.AddForce(thrust*force,forceMode);
     }
     
     /// <summary>
     /// Velocity is replaced rather than added to, so every hit leaves with z fixed at 3.
     /// </summary>
     void OnCollisionEnter(Collision collision) {
 
      // Example: an offset of (0.5,0,0) with hitAngle 2 gives x=1 before z is overwritten.
      Vector3 forceDirection=(transform.position-collision.collider.transform.position)*hitAngle;
      forceDirection.z=3;
      rigidbody.velocity=forceDirection;
    }
 
 }
