/*
 * Destroys this object on the beat key, on a held left mouse button, or when the measured velocity
 * exceeds timeSlowBumpVelocity.
 */
using UnityEngine;

public class DestroyOnKeyOrTap : MonoBehaviour {

    public string beatLevelKey = "space";
    public float timeSlowBumpVelocity = 100;

    void Update()
    {
        if(Input.GetKeyDown(beatLevelKey) || Input.GetMouseButton(0)) {
            Destroy(this.gameObject);
        }
        // This check still runs in the frame the key destroyed the object, because Destroy only
        // takes effect later.
        float vel = BaseGenericManager<AccelerationUtility>.Instance.GetVelocity();
        if(vel > timeSlowBumpVelocity)
        {
            Destroy(this.gameObject);
        }
    }
}
