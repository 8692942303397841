/*
 * Static registry of levels in the order they were added, with a cursor for the current one.
 * levelNames fixes the order and levelMap finds a level by name. getNextLevel(true) and
 * setCurrentLevel move the cursor, and the other getters read around it.
 */
using System;
using System.Collections.Generic;

public class LevelManager
{
	private static int levelIndex = 0;

	private static Dictionary<string, Level> levelMap = new Dictionary<string, Level> ();

	private static List<string> levelNames = new List<string>();
	
	public static Level[] getAllLevels()
	{
		Level[] levels = new Level[levelNames.Count];
		for(int i=0;i<levelNames.Count;i++)
		{
			levels[i]=levelMap[levelNames[i]];
		}
		
		return levels;
	}
	
	public static Level getLevelByName(string name)
	{
		FinderName finder = new FinderName(name);
		int index = levelNames.FindIndex(new Predicate<string>(finder.predicateFindName));
		// FindIndex gives -1 for an unknown name, which returns null.
		if(index >= 0 && index < levelNames.Count)
		{
			return levelMap [name];
		}
		return null;
	}
	
	public static bool setCurrentLevel(string name)
	{
		FinderName finder = new FinderName(name);
		int index = levelNames.FindIndex(new Predicate<string>(finder.predicateFindName));
		if(index >= 0 && index < levelNames.Count)
		{
			levelIndex = index;
			return true;
		}
		return false;		
	}
	
	public static void addLevel(string name,Level level)
	{
		// A name already present is ignored, so the first level added under it stays.
		if(!levelNames.Contains(name))
		{
			levelMap.Add (name,level);
			levelNames.Add(name);
		}
	}
	
	public static Level getCurrentLevel ()
	{
		if (levelMap.Count < levelIndex + 1) {
			return null;
		}

		return levelMap [levelNames [levelIndex]];
	}

	public static Level getNextLevel (bool isLevelUp)
	{
		// With 3 levels and the cursor at 2 there is no next level: 3 < 4 returns null.
		if (levelMap.Count < levelIndex + 2) {
			return null;
		}
		if(isLevelUp)
		{
			levelIndex++;
			return levelMap [levelNames [levelIndex]];
		}
		return levelMap [levelNames [levelIndex + 1]];
	}
	
	public static Level getLastLevel ()
	{
		if (levelIndex <= 0) {
			return null;
		}
		return levelMap [levelNames [levelIndex - 1]];
	}

	public static bool isCurrentFinnalLevel ()
	{
		// False when no levels exist, since the cursor starts at 0 and Count - 1 is -1.
		if (levelIndex == levelMap.Count - 1) {
			return true;
		} else {
			return false;
		}
	}
	
	
}
