/// <summary>
/// One group of a wave: es small and eb big opponents, placed at random between w1 and w2 across
/// the field and h1 and h2 along it (fractions of its size).
/// </summary>
[System.Serializable]
public class Setup
{
	public int es;
	public int eb;
	public float w1;
	public float w2;
	public float h1;
	public float h2;
}
