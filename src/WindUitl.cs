/*
 * Turns a Left or Right wind setting into a unit vector on the ground plane, at right angles to
 * the line from the ball to the target. Any other direction gives a zero vector.
 */
using UnityEngine;

public class WindUitl {
	
	public WindUitl(){
		
	}
	
	public static Vector3 convertToWorldDirection(WindDirection wind,GameObject ball, GameObject target){
		Vector3 _direction = target.transform.position - ball.transform.position;
		Vector3 _windDrection = Vector3.zero;
		switch(wind)
		{
		case WindDirection.Right:
			// For example, with the target straight ahead along +z, Right gives (1, 0, 0).
			_windDrection = new Vector3(_direction.z,0,-_direction.x).normalized;
			break;
		case WindDirection.Left:
			_windDrection = new Vector3(-_direction.z,0,_direction.x).normalized;
			break;
		default:
			break;
		}
		return _windDrection;
	}
}
