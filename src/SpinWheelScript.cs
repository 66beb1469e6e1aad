/*
 * Runs the prize wheel: Spin spends one saved spin and gives the wheel a starting speed, Update
 * turns and slows it each frame with a tick sound, and when it stops GiveReward maps the resting
 * angle to a prize and opens the popup that grants it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SpinWheelScript : MonoBehaviour
{
    public static SpinWheelScript instance;
    public GameObject thisWindow;
    public GameObject wheel;
    public int availableSpins;
    public float rotation;
    
    public GameObject RewardPopup;
    public Text amount;

    public GameObject OutOfSpins;

    public int soundCount;
    public float rotateSound;
    
    private void Awake()
    {
	instance = this;
    }
    
    void Start()
    {
	Set();
    }
        
    void Update()
    {
	if (rotation > 0)
	{
	    wheel.transform.Rotate(new Vector3(0f, 0f, rotation));
	    // Slowdown grows with speed: starting at 40, the first frame turns 40 degrees and then
	    // cuts the speed by 0.74.
	    float slowdown = 0.02f + 0.018f * rotation;
	    rotation -= slowdown;
	    rotateSound += slowdown;

	    // Plays at most one tick per frame, one for each whole degree of accumulated slowdown.
	    if (rotateSound > soundCount)
	    {
		soundCount++;
		GameObject s = Instantiate(SoundScript.instance.SF_SpinWheel);
		Destroy(s, 0.1f);
	    }
	    
	    if (rotation <= 0.01f)
	    {
		rotation = 0;
		GiveReward();
	    }
	}    
    }
    
    public void Set()
    {
	availableSpins = PlayerPrefs.GetInt("SPINS", 0);
	amount.text = availableSpins.ToString();
    }
    
    public void ClickSpinWheel()
    {
	availableSpins = PlayerPrefs.GetInt("SPINS", 0);
	amount.text = availableSpins.ToString();
	
	thisWindow.SetActive(!thisWindow.activeSelf);
    }

    private void GiveReward()
    {
	float angle = wheel.transform.localRotation.eulerAngles.z;
	angle %= 360;
	// Shifts by half a segment so each 45-degree slice centres on its index, e.g. 350 becomes
	// 12.5, prize 0, and 100 becomes 122.5, prize 2.
	angle += 22.5f;
	angle %= 360;

	int reward = (int)(angle / 45);
	
	SpinWheelItem.Set();
	
	// Reward
	RewardPopup.SetActive(true);
	SpinWheelItemPopup.instance.RewardIndex = reward;
	SpinWheelItemPopup.instance.Set();
    }
    
    public void Spin()
    {
	// A press while the wheel still turns does nothing; OutOfSpins is for no spin left.
	if (availableSpins > 0 && rotation == 0)
	{
	    availableSpins--;
	    PlayerPrefs.SetInt("SPINS", availableSpins);
	    amount.text = availableSpins.ToString();
	    
	    rotation = UnityEngine.Random.Range(0.75f, 1f) * 40f;
	    rotateSound = 0f;
	    soundCount = 0;
	} else if (rotation == 0)
	{
	    OutOfSpins.SetActive(true);
	}
    }
}
