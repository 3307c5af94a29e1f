using System;
using System.Collections.Generic;	//Needed to use List and Generics

/// <summary>
/// Nickname and score pairs; the capacity of 10 is an initial size, not a limit.
/// </summary>
[Serializable]
public class Leaderboard  {
    
    //Our leaderboard
    public List<KeyValuePair<string,int>> top10 = new List<KeyValuePair<string,int>>(10);

	public Leaderboard () {}
}
