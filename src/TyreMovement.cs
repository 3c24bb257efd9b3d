using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TyreMovement : MonoBehaviour
{
	public Transform[] Tyres;

	// Use this for initialization

	void Start()
	{

	}

	// Update is called once per frame

	void Update()
	{
		// Spins each tyre 2000 degrees per second about its local X axis.
		for (int i = 0; i < Tyres.Length; i++)
		Tyres[i].transform.Rotate(Time.deltaTime * 2000, 0, 0); 
	}
}
