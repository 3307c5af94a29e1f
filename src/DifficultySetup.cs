/*
 * Serializable record holding a difficulty ID and its array of enemy Setup entries.
 */
using UnityEngine;

[System.Serializable]
public class DifficultySetup
{
	public int ID;
	public Setup[] Enemies;
}
