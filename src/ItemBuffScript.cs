/*
 * Applies consumable buffs during a run. Set consumes one each of potion, sword and cupcake from
 * PlayerPrefs and raises flags. Update then summons once for the cupcake, drinks a potion every 5
 * s and cuts a tree every 3 s through MainScript. The timers are static and start at Set's
 * Time.time, so each first effect fires on the first unpaused playing frame after Set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ItemBuffScript : MonoBehaviour {
    public static ItemBuffScript instance;
    public bool cupcake;
    public bool sword;
    public bool potion;
    public static float potionTime;
    public static float swordTime;

    public void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Flags are cleared first, so a run with no stock gets no effects; at most one of each item is
    /// used per call.
    /// </summary>
    public void Set()
    {
        this.potion = false;
        this.sword = false;
        this.cupcake = false;
        int potion = int.Parse(PlayerPrefs.GetString("POTION", "0"));
        int sword = int.Parse(PlayerPrefs.GetString("SWORD", "0"));
        int cupcake = int.Parse(PlayerPrefs.GetString("CUPCAKE", "0"));
        if (potion > 0)
        {
            potionTime = Time.time;
            potion--;
            PlayerPrefs.SetString("POTION", potion.ToString());
            this.potion = true;
        }
        if (sword > 0)
        {
            swordTime = Time.time;
            sword--;
            PlayerPrefs.SetString("SWORD", sword.ToString());
            this.sword = true;
        }
        if (cupcake > 0)
        {
            cupcake--;
            PlayerPrefs.SetString("CUPCAKE", cupcake.ToString());
            this.cupcake = true;
        }
    }

    void Update()
    {
        if (MainScript.instance == null)
            return;

        if (!MainScript.instance.isPlaying)
        {
            return;
        }

        // While paused, an overdue timer is pushed one period ahead per frame without firing, so a
        // backlog is skipped rather than replayed.
        if (MainScript.instance.paused)
        {
            if (Time.time >= potionTime)
            {
                potionTime += 5;
            }
            if (Time.time >= swordTime)
            {
                swordTime += 3;
            }
            return;
        }
        if (cupcake)
        {
            MainScript.instance.SummonPingu();
            cupcake = false;
        }
        if (potion)
        {
            // The period is added to the previous due time, not to now, so after a long frame the
            // effect catches up at one fire per frame.
            if (Time.time >= potionTime)
            {
                potionTime += 5;
                MainScript.instance.DrinkPotion();
            }
        }
        if (sword)
        {
            if (Time.time >= swordTime)
            {
                swordTime += 3;
                MainScript.instance.CutTree();
            }
        }
    }
}
