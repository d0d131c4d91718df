using System.Collections;
using UnityEngine;

/// <summary>
/// The puzzles are MyData.data's records; the numbers of the solved ones are kept in PlayerPrefs
/// under Public.PUZZLES_PLAYED, joined by ','. The records carry no level, so all are in level 1.
/// </summary>
public class GameData
{
	public ArrayList selectPuzzles(int status, int level)
	{
		ArrayList played = getPlayed();
		ArrayList arr = new ArrayList();
		foreach (string record in MyData.data.Split('#'))
		{
			ObjPuzzle obj = readPuzzle(record);
			if (level == 1 && played.Contains(obj.getId().ToString()) == (status == 1))
			{
				arr.Add(obj);
			}
		}
		return arr;
	}
	
	public ObjPuzzle selectPuzzle(int id)
	{
		foreach (string record in MyData.data.Split('#'))
		{
			ObjPuzzle obj = readPuzzle(record);
			if (obj.getId() == id)
			{
				return obj;
			}
		}
		return null;
	}
	
	public void updateStatus(ObjPuzzle objPuzzle, int status)
	{
		ArrayList played = getPlayed();
		string id = objPuzzle.getId().ToString();
		played.Remove(id);
		if (status == 1)
		{
			played.Add(id);
		}
		PlayerPrefs.SetString(Public.PUZZLES_PLAYED, string.Join(",", played.ToArray()));
	}
	
	public int countNumberCurrentPuzzle()
	{
		return selectPuzzles(1, 1).Count;
	}
	
	private ArrayList getPlayed()
	{
		string played = PlayerPrefs.GetString(Public.PUZZLES_PLAYED, string.Empty);
		return new ArrayList(played.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
	}
	
	private ObjPuzzle readPuzzle(string record)
	{
		string[] fields = record.Split('$');
		return new ObjPuzzle(int.Parse(fields[0]), fields[1], fields[2]);
	}
}
