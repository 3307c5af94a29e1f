/// <summary>
/// One wave a level, enough for the highest score an outfit asks for (35). Every few levels a wave
/// gets more opponents, small and big.
/// </summary>
public static class LevelList
{
	public static DifficultySetup[] List = Build(40);

	static DifficultySetup[] Build(int count)
	{
		DifficultySetup[] list = new DifficultySetup[count];
		for (int i = 0; i < count; i++)
		{
			list[i] = new DifficultySetup();
			list[i].ID = i;
			list[i].Enemies = new Setup[]
			{
				new Setup { es = 2 + i / 5, eb = i / 6, w1 = 0.1f, w2 = 0.9f, h1 = 0.3f, h2 = 0.6f },
				new Setup { es = 1 + i / 6, eb = i / 8, w1 = 0.1f, w2 = 0.9f, h1 = 0.6f, h2 = 0.95f }
			};
		}
		return list;
	}
}
