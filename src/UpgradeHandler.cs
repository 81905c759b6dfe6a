/*
 * Drives the vehicle selection screen. Next and Prev step the static index selectedBike between 0
 * and lastBike, animate the chosen car model into view and fill three stat bars. Update redraws
 * the buy or play buttons, the name, the price and the arrow states each frame from that index.
 * BuyChar spends coins, Unlock saves the owned flags to PlayerPrefs under
 * GameEnums.charactersBought, and PlayGame loads the level scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UpgradeHandler : MonoBehaviour
{


	[SerializeField] Button buyBtn;
    [SerializeField] Button socialBtn;
    [SerializeField] GameObject playbtn;
    [SerializeField] Text priceTxt;
    [SerializeField] Text socialTxt;
    [SerializeField] Text carnameTxt;

    /// <summary>
    /// Read by selectedBike, which only ranges from 0 to lastBike, so only the first six prices
    /// are ever shown.
    /// </summary>
    int[] prices = { 100, 5000, 10000, 15000, 20000, 25000, 30000, 40000, 50000, 55000, 60000, 70000, 80000 , 85000 , 200 , 300 , 100 ,
        400 , 450 , 500 , 250 , 400 , 450 , 350 , 350 , 300 , 500, 400};

    string[] carNames = {"RACER" , "BOLT" , "DEVIL" , "BRIMSTONE" , "FURIOSA" , "BLINK" , "FIREBRAND" };

    /// <summary>
    /// These need lastBike + 1 entries each; with lastBike = 5, index 5 is the last one read.
    /// </summary>
    float[] speeds = { 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f };
    float[] handlings = { 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f };
    float[] suspentions = { 0.3f, 0.3f, 0.3f, 0.6f, 0.7f, 1f };

    /// <summary>
    /// The highest selectable index: 0 to 5 gives six cars.
    /// </summary>
    int lastBike = 5;
    

    /// <summary>
    /// Owned flag per car, indexed by selectedBike; it is always loaded and saved as a whole array.
    /// </summary>
    public bool[] unlocked;

    [SerializeField] GameObject[] socialIcons;

    [SerializeField] Image blackScreen;

    [SerializeField] Button unlockAllBtn;

    [SerializeField] Transform upgradeCamera;
    [SerializeField] Transform[] cars;
   /// <summary>
   /// Static, so it outlives this object; Awake resets it to 0, and Next, Prev, BuyChar and Update
   /// all index arrays with it.
   /// </summary>
   public static int selectedBike;
    /// <summary>
    /// Three bar images, filled from speeds, handlings and suspentions in that order.
    /// </summary>
    [SerializeField] Image[] stats;
   

   
    [SerializeField] Canvas loadingPage;

    [SerializeField] Button prevBtn;
    [SerializeField] Button nxtBtn;

    /// <summary>
    /// Set in Awake so that the static UnlockAll can reach this screen's button while the screen
    /// exists.
    /// </summary>
    public static UpgradeHandler Instance = null;
    private void Awake()
    {
		Instance = this;
        unlocked = PlayerPrefsX.GetBoolArray(GameEnums.charactersBought, false,20);
        // Index 0 is forced to owned and written back, so the first car is playable even on a
        // fresh save.
        unlocked[0] = true;
        PlayerPrefsX.SetBoolArray(GameEnums.charactersBought, unlocked);
        ShareIconsCheck();
        selectedBike = 0;
    }


	void Start ()
    {
       
    }
    private void OnEnable()
    {
        blackScreen.enabled = true;
        blackScreen.color = Color.black;
        // The screen starts fully black, then after a 1 s delay fades to clear over 1 s.
        blackScreen.DOFade(0,1f).SetDelay(1f);

        Debug.Log ("isUnlocked " + IsAllUnlocked ());
        // Unlock-all can only be clicked while at least one car is still locked.
        unlockAllBtn.interactable = !IsAllUnlocked ();
    }
  
    public void CloseMe()
    {
        blackScreen.DOFade(1, 0.1f);
    }
    void ShareIconsCheck()
    {
        for (int i = 0; i < unlocked.Length; i++)
        {
        }
    }

    public void Next()
    {
        for (int i = 0; i < cars.Length; i++)
        {
            if (i != selectedBike)
            {
                cars[i].position = new Vector3(cars[i].position.x, 20, cars[i].position.z);
            }
           
        }
        // DOKill(true) completes any tween still running on this car, so quick repeated taps don't
        // leave it stuck midway.
        cars[selectedBike].DOKill(true);
        cars[selectedBike].DOLocalMoveY(20, 0.3f);
        selectedBike++;
       
        // At index 5, Next yields 6, which is clamped back to 5, so the same car rises and drops
        // back in.
        selectedBike = Mathf.Clamp(selectedBike, 0, lastBike);
        // The new car drops to local y 1 after the 0.3 s the old one takes to rise.
        cars[selectedBike].DOLocalMoveY(1 , 0.4f).SetDelay(0.3f);

        // Example: selectedBike 3 fills speed 0.8, handling 0.8 and suspension 0.6.
        stats[0].fillAmount = speeds[selectedBike];
        stats[1].fillAmount = handlings[selectedBike];
        stats[2].fillAmount = suspentions[selectedBike];
    }
    public void Prev()
    {
        for (int i = 0; i < cars.Length; i++)
        {
            if (i != selectedBike)
            {
                cars[i].position = new Vector3(cars[i].position.x, 8, cars[i].position.z);
            }
        }
        cars[selectedBike].DOKill(true);
        cars[selectedBike].DOLocalMoveY(20, 0.3f);
        selectedBike--;

        // At index 0, Prev gives -1, which is clamped back to 0.
        selectedBike = Mathf.Clamp(selectedBike, 0, lastBike);
        cars[selectedBike].DOLocalMoveY(1, 0.4f).SetDelay(0.3f);

        stats[0].fillAmount = speeds[selectedBike];
        stats[1].fillAmount = handlings[selectedBike];
        stats[2].fillAmount = suspentions[selectedBike];
    }

    public void PlayGame()
    {

        // Kept alive across the scene load so the loading canvas stays up while the level scene
        // comes in.
        DontDestroyOnLoad(loadingPage.gameObject);
        if(GameManager._mode == GameMode.Loop)
        {
            loadingPage.enabled = true;
        }
        else if (GameManager._mode == GameMode.challenge)
        {
            loadingPage.enabled = true;
        }
        else if (GameManager._mode == GameMode.multiplay)
        {
        }


		SceneManager.LoadScene ("All Levels");
		// LoadScene completes in the next frame, so setting the start page after the call still
		// applies to the new scene.
		UIHandlerBase.StartPageIndex = GameEnums.Pages.Game;
	
    }

    public void BuyChar()
    {
        Debug.Log("Current char " + selectedBike);

        // Example: with 4999 coins, car 1 (price 5000) takes the else branch and nothing is
        // deducted.
        if (StoreManager.GetCoins() >= prices[selectedBike])
        {
            StoreManager.DeductCoins(prices[selectedBike]);
            // With a zero delay the flag is still set on the coroutine's resume, not within this
            // call.
            StartCoroutine(Unlock(selectedBike , 0));
        }
        else {

            Debug.Log("Not enough coins");
            if(AdManager.instance)
            AdManager.instance.BuyItem(1, true, gameObject);
        }
    }

    IEnumerator Unlock(int i , float delay)
    {
        yield return new WaitForSeconds(delay);

        unlocked[i] = true;
        // The whole array is saved each time, not just the flag that changed.
        PlayerPrefsX.SetBoolArray(GameEnums.charactersBought, unlocked);
        ShareIconsCheck();

    }

    public static void UnlockAll()
    {
         // Reads the saved array rather than an instance's copy, so it runs even when no
         // UpgradeHandler exists.
         bool[] unlocked = PlayerPrefsX.GetBoolArray(GameEnums.charactersBought, false,20);
        for (int i = 0; i < unlocked.Length; i++)
        {
            unlocked[i] = true;
            PlayerPrefsX.SetBoolArray(GameEnums.charactersBought, unlocked);
        }

        if (Instance)
            Instance.unlockAllBtn.interactable = Instance.IsAllUnlocked();
       
    }

    public bool IsAllUnlocked()
    {
        bool isUnlocked = true;
      
        // Checks every entry without stopping early; an empty array counts as all unlocked.
        for (int i = 0; i < unlocked.Length; i++)
        {
            if (unlocked[i] == false)
                isUnlocked = false;
        }
        return isUnlocked;

    }

    private void Update()
    {
        

        // Owned cars show Play and hide Buy, while locked cars show Buy with their price; the
        // social button is hidden in both cases.
        if (unlocked[selectedBike])
        {
            playbtn.SetActive(true);
            buyBtn.gameObject.SetActive(false);
            socialBtn.gameObject.SetActive(false);
            carnameTxt.text = carNames[selectedBike];
        }
        else
        {
            buyBtn.gameObject.SetActive(true);
            playbtn.SetActive(false);
            socialBtn.gameObject.SetActive(false);
            priceTxt.text = prices[selectedBike].ToString();
            carnameTxt.text = carNames[selectedBike];
        }


        if (selectedBike <= 0)
        {
            prevBtn.interactable = false;
        }
        else
        {
            prevBtn.interactable = true;
        }

        // Next is disabled at lastBike, matching the clamp in Next and Prev.
        if (selectedBike >= lastBike)
        {
            nxtBtn.interactable = false;
        }
        else
        {
            nxtBtn.interactable = true;
        }

    }


}
