/*
 * Two wind directions; Right is zero and Left is one.
 */
using UnityEngine;

public enum WindDirection
{
	Right,
	Left,
}
