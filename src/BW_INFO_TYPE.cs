/*
 * Three info kinds with explicit values zero, one and two.
 */
using UnityEngine;

public enum BW_INFO_TYPE
{
	BW_INFO 			= 0,
	BW_INFO_PRINTER 	= 1,
	BW_INFO_CAMERA 		= 2
}
