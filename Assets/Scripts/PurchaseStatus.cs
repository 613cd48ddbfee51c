/*
 * Shows purchase results on this object's TextMesh: a thank-you line on success, or the error text
 * on failure.
 */
using UnityEngine;

public class PurchaseStatus : MonoBehaviour
{
	TextMesh statusDisplay;
	
	void Start () 
	{
		statusDisplay = gameObject.GetComponent<TextMesh>();
	}
	
	void Purchased()
	{
		statusDisplay.text = "Thank you for buying our game!";
	}
	
	void PurchaseFailed(string error)
	{
		statusDisplay.text = error;	
	}
}
