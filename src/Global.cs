/*
 * Holds static game-wide settings and formats numbers for display: BigNumber adds thousands
 * commas, GameCurrency adds a suffix to that, and GetTimeAsString turns seconds into a clock
 * string.
 */
using UnityEngine;
using System.Collections.Generic;


public class Global : MonoBehaviour {
	public static Difficulty difficulty;
	public static bool b_sound = true;

	public static List<GameObject> l_capitalShips;

	public static bool b_gameCenterAvailable;


	
	
	public static string GameCurrency(int ai_number)
	{
		return BigNumber(ai_number) + " T.";
	}
	
	public static string BigNumber(int ai_number)
	{
		return BigNumber("" + ai_number);
	}
	
	public static string BigNumber(float af_number)
	{
		return BigNumber("" + Mathf.RoundToInt(af_number));
	}
	
	public static string BigNumber(string as_number)
	{
		string ls_num = "";
		
		int li_counter = 0;
		// Walks the digits right to left, prepending each one. After every third digit it adds a
		// comma unless that digit was the last one, ignoring any minus sign, so "-1234567" becomes
		// "-1,234,567".
		for(int i=0; i<as_number.Length; )
		{
			ls_num = as_number.Substring(as_number.Length - 1 - i, 1) + ls_num;
			i++;
			li_counter ++;
			if(li_counter == 3 && i != as_number.TrimStart('-').Length)
			{
				li_counter = 0;
				ls_num = "," + ls_num;
			}
		}
		
		return ls_num;
	}
	
	public static string GetTimeAsString(int ai_seconds)
	{
		int minutes = Mathf.FloorToInt(ai_seconds / 60);
		int seconds = ai_seconds - (minutes * 60);
		
		// Minutes are capped at 99 without changing seconds, so 6000 gives "0:99:00"; 125 gives
		// "0:02:05".
		if(minutes > 99)
			minutes = 99;
		
		return "0:" + minutes.ToString("00") + ":" + seconds.ToString("00");
	}
}
