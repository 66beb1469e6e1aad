using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainScript : MonoBehaviour {
    public static MainScript instance;

    public Text PointsText;
    public bool isPlaying;
    public bool paused;
    public Vector3 totalDisplacement;

    public GameObject MainMenu;
    public GameObject EndGameScreen;
    public GameObject LeaderboardScreen;
    public GameObject snowExplosion;

    public GameObject Snowball;
    public List<GameObject> Trees;
    public GameObject Pengu;

    public static int snowmenHit;
    public static int crystalsPickedUp;
    public static int treesHit;
    public static float velocity;
    public static Vector3 SnowballPosition_Trail;

    void Awake()
    {
        instance = this;
    }

    public void SummonPingu()
    {
        Pengu.SetActive(true);
    }

    public void DrinkPotion()
    {
        Snowball.transform.localScale += Vector3.one * 0.1f;
    }

    public void CutTree()
    {
        if (Trees.Count == 0)
        {
            return;
        }
        GameObject tree = Trees[0];
        Trees.RemoveAt(0);
        GameObject p = Instantiate(snowExplosion, tree.transform.localPosition, Quaternion.identity, tree.transform.parent);
        Destroy(p, 1.2f);
        Destroy(tree);
    }
}
