using UnityEngine;

public class OpponentSpawnScript : MonoBehaviour
{
    public GameObject[] Enemies;
    public BackgroundSizeScript sizeScript;
    public GameObject player;

    private int actualLevel;

    private static OpponentSpawnScript instance;

    // Use this for initialization
    void Start()
    {
        instance = this;
        Invoke("SpawnWave", 0.5F);
        actualLevel = AppSettings.Level;
        player = AppSettings.PlayerObject;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SpawnWave()
    {
        // One pool index is chosen per wave so every opponent in the wave shares a variant.
        int[] colors = { 0, 2, 4, 6 };
        int rnd = colors[Random.Range(0, colors.Length)];
        actualLevel = Mathf.Min(actualLevel, LevelList.List.Length - 1);
        
        //spawn for each level list elem
        for (int i = 0; i < LevelList.List[actualLevel].Enemies.Length; i++)
        {
            Setup setup = LevelList.List[actualLevel].Enemies[i];
            
            //spawn small elements
            for (int j = 0; j < setup.es; j++)
            {
                //random position by setup ranges
                Vector2 tmpPosition = sizeScript.GetPosition(Random.Range(setup.w1, setup.w2),
                    Random.Range(setup.h1, setup.h2));
                GameObject current = EnemyPoolerScript.current.GetPooledObject(rnd);
                // z -1 keeps opponents in front of the background.
                current.transform.position = new Vector3(tmpPosition.x, tmpPosition.y, -1f);
                current.SetActive(true);
                
            }
            //spawn big elements
            for (int k = 0; k < setup.eb; k++)
            {
                //random big position by setup ranges
                Vector2 tmpPosition = sizeScript.GetPosition(Random.Range(setup.w1, setup.w2),
                    Random.Range(setup.h1, setup.h2));
                GameObject current = EnemyBigPoolerScript.current.GetPooledObject(rnd);
                current.transform.position = new Vector3(tmpPosition.x, tmpPosition.y, -1f);
                current.SetActive(true);
            }
        }
        // Each wave moves to the next LevelList entry; past the last entry the last one repeats.
        actualLevel++;
    }

    public static OpponentSpawnScript GetInstance()
    {
        return instance;
    }

    public void Spawn()
    {
        Invoke("SpawnWave", 0.5F);
    }
}
