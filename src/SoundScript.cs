/*
 * Holds the game's music and sound effects as GameObjects in one scene-wide place, reached through
 * the static instance that Awake sets. Callers use a sound by instantiating its object and
 * destroying the copy shortly after, as the spin wheel does with SF_SpinWheel after 0.1 seconds.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
    public static SoundScript instance;

    public GameObject MainMusic;
    public GameObject GameMusic;

    // SKY SOUNDS
    public GameObject SF_PowerupSnowflake;
    public GameObject SF_PowerupUnstoppable;
    public GameObject SF_PowerupTreeBurst;
    public GameObject SF_PowerupSlowTime;
    public GameObject SF_ClickPenguinPower;

    // IN-GAME SOUNDS
    public GameObject SF_HitSnowman;
    public GameObject SF_HitPowerup;

    public GameObject SF_HitCrystal01;
    public GameObject SF_HitCrystal02;
    public GameObject SF_HitCrystal03;

    public GameObject SF_HitTree01;
    public GameObject SF_HitTree02;
    public GameObject SF_HitTree03;

    public GameObject SF_HitHouse;
    public GameObject SF_HitSpecial;

    // COMBOS
    public GameObject SF_Combo;

    //Spin Wheel Sounds
    public GameObject SF_SpinWheel;
    public GameObject SF_OpenLootbox;
    public GameObject SF_FreeSpin;

    //Game Over Sound
    public GameObject SF_EndGame;
    public GameObject SF_OpenLeaderboard;
    public GameObject SF_StartNewGame;

    private void Awake()
    {
	// Callers that read instance before this runs get null.
	instance = this;
    }
}
