/*
 * Holds a name so List.FindIndex can match strings equal to it.
 */
using UnityEngine;

public class FinderName
{
	private string name;
	public FinderName (string _name)
	{
		name = _name;
	}
	
	public bool predicateFindName (string _name)
	{
		return name == _name;
	}
}
