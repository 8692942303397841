/*
 * Holds a public velocity value; the constructor and Update do nothing.
 */
using UnityEngine;

public class GestureControler{
	
	public float velocity;
	
	public GestureControler()
	{
	}
	
	public void Update() {	
	}
}
