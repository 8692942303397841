using UnityEngine;

/// <summary>
/// One tee-and-flag layout of a course: where the ball is struck, where the flag stands, the green
/// it stands on and the wind. SceneData fills it through set.
/// </summary>
public class Field
{
	/// <summary>
	/// A flick too fast or too slow is clamped into hole distance + offset ± range.
	/// </summary>
	private float flickDistanceOffset = 0f;
	private float flickDistanceRange = 2f;

	private Vector3 strikePosition;
	private Vector3 targetPosition;
	private string surfaceName;
	private float windPower;
	private WindDirection windDirection;

	public void set(Vector3 _strikePosition, Vector3 _targetPosition, string _surfaceName, float _windPower, WindDirection _windDirection)
	{
		strikePosition = _strikePosition;
		targetPosition = _targetPosition;
		surfaceName = _surfaceName;
		windPower = _windPower;
		windDirection = _windDirection;
	}

	public Vector3 getStrikPosition()
	{
		return strikePosition;
	}

	public Vector3 getTargetPosition()
	{
		return targetPosition;
	}

	public string getSurfaceName()
	{
		return surfaceName;
	}

	public float getWindPower()
	{
		return windPower;
	}

	public WindDirection getWindDirection()
	{
		return windDirection;
	}

	public float getFlickDistanceOffset()
	{
		return flickDistanceOffset;
	}

	public float getFlickDistanceRange()
	{
		return flickDistanceRange;
	}

	/// <summary>
	/// The cup is the first child of the scene object named after the field's surface: it is put at
	/// the target and shown.
	/// </summary>
	public void createHole()
	{
		GameObject surface = GameObject.Find(surfaceName);
		if (surface && surface.transform.GetChildCount() > 0)
		{
			Transform hole = surface.transform.GetChild(0);
			hole.position = targetPosition;
			hole.gameObject.active = true;
		}
	}

	public void eraseHole()
	{
		GameObject surface = GameObject.Find(surfaceName);
		if (surface && surface.transform.GetChildCount() > 0)
		{
			surface.transform.GetChild(0).gameObject.active = false;
		}
	}
}
