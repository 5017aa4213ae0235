/*
 * A debug component that clones prefabs from input. Releasing T spawns one copy of each of the
 * five assigned objects, and each left mouse press spawns one more copy of obj1.
 */
using System;
using UnityEngine;

public class TestScript : MonoBehaviour
{
	public GameObject obj1;
	public GameObject obj2;
	public GameObject obj3;
	public GameObject obj4;
	public GameObject obj5;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		if (UnityEngine.Input.GetKeyUp(KeyCode.T))
		{
			UnityEngine.Object.Instantiate(obj1);
			UnityEngine.Object.Instantiate(obj2);
			UnityEngine.Object.Instantiate(obj3);
			UnityEngine.Object.Instantiate(obj4);
			UnityEngine.Object.Instantiate(obj5);
		}

		if (Input.GetMouseButtonDown(0))
		{
			UnityEngine.Object.Instantiate(obj1);
		}
	}
}
