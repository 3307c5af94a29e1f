using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Singleton that holds the top-ten list and its binary file in persistentDataPath.
/// </summary>
public class LeaderboardSerializer : MonoBehaviour {

    //Static instance so objects can access this class - Singleton
    private static LeaderboardSerializer instance = null;
    private string fileName = "/leaderboard.dat";

    private List<KeyValuePair<string, int>> top10 = new List<KeyValuePair<string, int>>(10);

    void Awake ()
    {
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        //Instance is equal to this
        instance = this;
        // Load then Save rewrites the file; if the load is rejected or fails, the in-memory list
        // overwrites it.
        Load ();
        Save ();
    }

    // Update is called once per frame
    void Update () {
        
    }
    
    /// <summary>
    /// Null until an instance has run Awake; a later instance replaces the earlier one.
    /// </summary>
    public static LeaderboardSerializer GetInstance()
    {
        return instance;
    }

	//-------------- Save the leaderboard to a file in PersistentData
	public void Save()
    {
        //Use Unity's persistentDataPath to handle the saving and hope for two different mediums
        using (FileStream file = File.Create(Application.persistentDataPath + fileName))
        using (BinaryWriter writer = new BinaryWriter(file))
        {
            //Create a new leaderboard to save and assign our leaderboard to it
            Leaderboard leaderboard = new Leaderboard();
            leaderboard.top10 = top10;

            // Layout: Int32 count, then a length-prefixed string and an Int32 score per entry;
            // Load must read in this order.
            writer.Write(leaderboard.top10.Count);
            foreach (KeyValuePair<string, int> pair in leaderboard.top10)
            {
                // Null names are stored as empty strings, because BinaryWriter rejects null.
                writer.Write(pair.Key ?? string.Empty);
                writer.Write(pair.Value);
            }
        }
    }

    //---------------- Load our leaderboard and read the stream
	public void Load()
    {
        //Check if file exists
        if(File.Exists(Application.persistentDataPath + fileName))
        {
            // A truncated file raises EndOfStreamException, which derives from IOException, so it
            // is caught here.
            try
            {
                //Use Unity's persistentDataPath to handle the saving and hope for two different mediums
                using (FileStream file = File.Open(Application.persistentDataPath + fileName , FileMode.Open))
                using (BinaryReader reader = new BinaryReader(file))
                {
                    Leaderboard leaderboard = new Leaderboard();
                    int count = reader.ReadInt32();
                    // Counts outside 0..10 are treated as unreadable, and the current list is
                    // kept.
                    if (count < 0 || count > 10)
                    {
                        return;
                    }
                    for (int i = 0; i < count; i++)
                    {
                        string nickname = reader.ReadString();
                        int result = reader.ReadInt32();
                        leaderboard.top10.Add(new KeyValuePair<string, int>(nickname, result));
                    }

                    //Assign my leaderboard to the one we loaded.
                    top10 = leaderboard.top10;
                }
            }
            catch (IOException)
            {
                //Unreadable file, keep the current leaderboard
            }
        }
    }

    //------------ Add a result completed by player to our leaderboard list
    public void AddResult(string nickname,int result)
    {
        top10.Add(new KeyValuePair<string, int>(nickname, result));
        // Sorting ascending and then reversing gives highest first; List.Sort is unstable, so tied
        // scores can swap places.
        top10.Sort((firstPair,nextPair) => firstPair.Value.CompareTo(nextPair.Value));
        top10.Reverse();
        // Each call adds one entry, so removing index 10 keeps ten; an 11th entry drops the lowest
        // score.
        if (top10.Count > 10){
            top10.RemoveAt(10);
        }
        Save();
    }

    public List<KeyValuePair<string, int>> GetTop10()
    {
        // Returns the live list, so changes made by callers alter the stored leaderboard.
        return top10;
    }

    public int GetBest()
    {
        // Requires at least one entry; on an empty list the index throws
        // ArgumentOutOfRangeException.
        return top10[0].Value;
    }
}
