using UnityEngine;

/// <summary>
/// Flag-only component; isBig defaults to true.
/// </summary>
public class IsOpponentBig : MonoBehaviour {

	// Use this for initialization
    public bool isBig = true;
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
