/*
 * Clamped linear remapping of numbers and vector lengths.
 */
using UnityEngine;

public class MathUtil
{
	public static float functionClampLinear ( float value, float minFrom, float maxFrom, float minTo, float maxTo )
	{
		
		
		// Clamping first keeps the output within the target range: mapping 0..10 to 100..200, 5
		// gives 150 and 15 gives 200.
		value = Mathf.Clamp (value, minFrom, maxFrom);
		
		return minTo + (value - minFrom) * (maxTo - minTo) / (maxFrom - minFrom);
	}
	
	public static Vector2 functionClampLength2D (Vector2 value, float minFromLength, float maxFromLength, float minToLength, float maxToLength)
	{
		float length = functionClampLinear (value.magnitude, minFromLength, maxFromLength, minToLength, maxToLength);
		// Only the length is remapped. The direction stays, and a zero vector stays zero.
		return value.normalized * length;
	}
	
	public static Vector3 functionClampLength3D (Vector3 value,  float minFromLength, float maxFromLength, float minToLength, float maxToLength)
	{
		float length = functionClampLinear (value.magnitude, minFromLength, maxFromLength, minToLength, maxToLength);
		return value.normalized * length;
	}
	
}
