/*
 * Internal enum of three members, implicitly valued zero through two.
 */
using UnityEngine;

enum TestEnum
{
	NUM1,
	NUM2,
	NUM3,
}
