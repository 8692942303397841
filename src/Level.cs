/*
 * Keeps one level's fields, scores and unlock flag, split by game mode. Career mode walks the
 * field list in order through fieldIndex and lastFieldIndex. Challenge mode draws fields at random
 * and holds a previewed next field until it is played. Field methods read the mode from
 * GameMode.getMode(), while score methods take it as a parameter. Scores persist through GameData
 * under keys that start with the level name, so setName must come before readData or saveData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level
{
	public const int countRank = 10;
	
	string name;
	/// <summary>
	/// -1 means no field has been played before the current one.
	/// </summary>
	int lastFieldIndex = -1;
	int fieldIndex;
	List<Field> fieldList = new List<Field>();
	
	
	Field currentField_challenge;
	Field lastField_challenge;
	Field nextField_challenge;
	int unlockScore;
	public int unlockScoreInTime;
	bool isUnLock;
	
	int highScore_career;
	int highScore_challenge;
	
	int totalScore_career;
	int totalScore_challenge;
	
	int repeatTimes = 2;
	/// <summary>
	/// Top-ten tables in descending order. Entries start at 0, so only positive scores can enter.
	/// </summary>
	int[] rank_career = new int[countRank];
	int[] rank_challenge = new int[countRank];
	
	public void setName(string _name)
	{
		name=_name;
	}
	public string getName()
	{
		return name;
	}

	public void setUnlockScore(int score)
	{
		unlockScore = score;
	}
	public int getUnlockScore()
	{
		return unlockScore;
	}
	public int getRepeatTimes()
	{
		return repeatTimes;
	}
	
	public void setRepeatTimes(int times)
	{
		repeatTimes=times;
	}
	
	public void readData (int gameMode)
	{
		GameData.readScores();
		if (gameMode == (int)GameMode.GameModeType.Career) {
			highScore_career = GameData.getScore(GameMode.MODE_CAREER,SceneData.getLevelIndexByName(name),0);
			// For a level named Park this key is Park_totalScore_career.
			totalScore_career = GameData.GetInt(name + "_totalScore_career");
			isUnLock = GameData.GetBool(name + "_isUnLock");
		} else {
			highScore_challenge = GameData.getScore(GameMode.MODE_CHALLENGE,SceneData.getLevelIndexByName(name),0);
			totalScore_challenge = GameData.GetInt(name + "_totalScore_challenge");
		}
	}
	
	public void saveData(int gameMode)
	{
		if (gameMode == (int)GameMode.GameModeType.Career) {
			GameData.SetInt (name + "_totalScore_career", totalScore_career);
			// Unlocking needs strictly more than unlockScore: with 500 to reach, 500 keeps the
			// level locked and 501 opens it. Nothing here locks it again.
			if (totalScore_career > unlockScore) {
				isUnLock = true;
			}
			GameData.SetBool (name + "_isUnLock", isUnLock);
		} else {
			GameData.SetInt (name + "_totalScore_challenge", totalScore_challenge);
		}
	}
	
	public int[] getRank(int gameMode)
	{
		if (gameMode == (int)GameMode.GameModeType.Career) {
			return rank_career;
		}
		return rank_challenge;
	}
	
	public int getHighScore(int gameMode)
	{
		if (gameMode == (int)GameMode.GameModeType.Career) {
			return highScore_career;
		}
		
		return highScore_challenge;
	}
	
	public void setHighScore(int score,int gameMode)
	{
		if(gameMode == (int)GameMode.GameModeType.Career)
		{
			if(score>highScore_career)
			{
				highScore_career = score;
			}
		}
		else
		{
			if(score > highScore_challenge)
			{
				highScore_challenge = score;
			}
		}
		// Every score goes into GameData's score table and is saved, even when it beats no high
		// score.
		GameData.insertScores(gameMode,SceneData.getLevelIndexByName(name),score);
		GameData.saveScore();
	}
	
	public int getTotalScore(int gameMode)
	{
		if(gameMode == (int)GameMode.GameModeType.Career)
		{
			return totalScore_career;
		}
		
		return totalScore_challenge;
	}
	
	public void addToTotalScore(int score,int gameMode)
	{
		if(gameMode == (int)GameMode.GameModeType.Career)
		{
			totalScore_career+=score;
		}
		else
		{
			totalScore_challenge+=score;
		}
	}
	
	public bool getIsUnLock()
	{
		return isUnLock;
	}
	
	public void setIsUnLock(bool unLock)
	{
		isUnLock = unLock;
	}
	
	public int getCountFilds()
	{
		return fieldList.Count;
	}
	
	public void addField(Field field)
	{
		fieldList.Add(field);
	}
	
	public Field getLastField()
	{
		if(GameMode.getMode() == (int)GameMode.GameModeType.Career)
		{
			// Null until a field has been left behind (index -1), and also when the index lies
			// past the list.
			if(fieldList.Count<lastFieldIndex+1 || lastFieldIndex < 0)
			{
				return null;
			}
			return fieldList[lastFieldIndex];
		}
		
		return lastField_challenge;
	}
	
	public Field getCurrentField()
	{
		if(GameMode.getMode() == (int)GameMode.GameModeType.Career)
		{
			// An empty list gives null, because a count of 0 is less than 1.
			if(fieldList.Count<fieldIndex+1)
			{
				return null;
			}
			return fieldList[fieldIndex];
		}
		
		if(currentField_challenge==null)
		{
			return getNextField(true);
		}
		return currentField_challenge;
	}
	
	public Field getNextField(bool isFieldUp)
	{
		if(GameMode.getMode() == (int)GameMode.GameModeType.Career)
		{
			// A following field must exist: with 3 fields and fieldIndex 2, 3 < 4 and the result
			// is null.
			if(fieldList.Count<fieldIndex+2)
			{
				return null;
			}
			
			// Only with isFieldUp does the cursor move; otherwise the next field is just peeked.
			if(isFieldUp)
			{
				lastFieldIndex = fieldIndex;
				fieldIndex++;
				
				return fieldList[fieldIndex];
			}
			return fieldList[fieldIndex+1];
		}
		
		// In challenge mode fields never run out, because each one is drawn at random and may
		// repeat. A field drawn for a preview is kept, and it is the one played next.
		if(nextField_challenge == null)
		{
			nextField_challenge = getNextFieldChallengeImp();
		}
		if(isFieldUp)
		{
			lastField_challenge = currentField_challenge;
			currentField_challenge = nextField_challenge;
			nextField_challenge = null;
			return currentField_challenge;
		}

		return nextField_challenge;
		
	}
	
	Field getNextFieldChallengeImp ()
	{
		// Unity's integer Random.Range excludes the upper bound, giving an index from 0 to
		// Count-1.
		return fieldList[UnityEngine.Random.Range(0,fieldList.Count)];
	}
	
	public void resetFiledIndex()
	{
		// The field being left becomes the last field, and play restarts at the first one.
		lastFieldIndex = fieldIndex;
		fieldIndex=0;
	}
	
	void updateRank(int highScore)
	{
		if(GameMode.getMode()==(int)GameMode.GameModeType.Career)
		{
			updateRankImp(rank_career,countRank,highScore);
		}
		else
		{
			updateRankImp(rank_challenge,countRank,highScore);
		}
	}
	
	void updateRankImp(int[] rank,int count,int highScore)
	{
		// Finds the first entry the score strictly beats, shifts it and those below down one
		// (dropping the tenth), and puts the score there. From 90, 70, 50 a score of 60 gives 90,
		// 70, 60, 50. A score that beats nothing changes nothing, and a tie lands below the equal
		// entry.
		int rank_index=-1;
		for(int index=0;index < count;index++)
		{
			if(highScore > rank[index])
			{
				rank_index=index;
				break;
			}
		}
		
		if(rank_index!=-1)
		{
			for(int index=count-1;index>rank_index;index--)
			{
				rank[index]=rank[index-1];
			}
			rank[rank_index]=highScore;
		}
	}
}
