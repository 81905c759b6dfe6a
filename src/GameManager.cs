/*
 * Runs the level scene. It resets the static score and pause state, then either plays a timed help
 * sequence once, recorded in PlayerPrefs, or starts the game directly. Starting spawns the
 * selected car at the last safe position and points the camera at it, optionally hanging the car
 * under a chopper for an intro before releasing it to physics. Other scripts read static flags
 * such as isPause and levelFinished, and Contiue and LevelComplete switch UI pages and the mobile
 * controls canvas.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public static bool isPause;
    public static int Score;
    public static int currentLevel;
    public static int coinsCollected;
    public static int stuntFlips;

    public static GameMode _mode;
    public static bool levelFinished = false;

    [SerializeField]
    public CamFollow2D _cam;
    [SerializeField]
    GameObject[] _mainCarReffs;
    [SerializeField]
   public GameObject _mainCar;
    [SerializeField]
    public GameObject chopper;

    [SerializeField]
    Transform _introCamPosition;
    bool isIntro;
    Vector3 _gameStartPosition, startRotation;

	public static GameManager Instance;


    /// <summary>
    /// Counts down by 2 per second while not paused; Score is its truncated value, so after 10
    /// seconds it is 480.
    /// </summary>
    float val = 500;

    [SerializeField]
    bool needIntro;
    public GameObject finishEffect;

    [SerializeField]
    Transform[] controls;
    [SerializeField]
    GameObject helpPanel, _title;
    [SerializeField]
    GameObject[] helps,effects;
    [SerializeField]
    GameObject celebEffect;
    [SerializeField]
    Transform effectPos;
    // Use this for initialization
    void Awake () {
        Instance = this;
        isPause = false;
        stuntFlips = 0;
        Score = 0;
        coinsCollected = 0;
        // A stored value of 0, which is also what an unset key returns, means the help has not
        // been shown yet.
        if (PlayerPrefs.GetInt(GameEnums.helpShowed) == 0)
        {
            StartCoroutine(ShowHelp());
            chopper.SetActive(false);
        }
        else
        {
            BeginGame();
        }


        
        UIHandlerBase.StartPageIndex = GameEnums.Pages.Game;

        if (GameObject.Find("LoadingCanvas"))
        {

            Destroy(GameObject.Find("LoadingCanvas"));
        }
    }

    IEnumerator ShowHelp()
    {
        helpPanel.SetActive(true);
        foreach(var g in helps)
        {
            g.SetActive(false);
        }
        // From() starts the title 600 units up and slides it to its placed position over 2
        // seconds.
        _title.transform.DOLocalMoveY(600, 2f).From();
        yield return new WaitForSeconds(2);
        int count = 0;
        while (count < helps.Length)
        {
            foreach (var g in helps)
            {
                g.SetActive(false);
            }
            helps[count].SetActive(true);
            // Moving the matching control to the last sibling draws it above the others, so
            // controls must follow the order of helps and have at least as many entries.
            controls[count].SetSiblingIndex(controls[count].parent.childCount - 1);
            count++;
           
            yield return new WaitForSeconds(2);
        }
        PlayerPrefs.SetInt(GameEnums.helpShowed, 1);
        helpPanel.SetActive(false);
        foreach (var g in helps)
        {
            g.SetActive(false);
        }
        BeginGame();
    }
    void BeginGame()
    {

        // Seeds the spawn point from the selected prefab's own position, which CreatePlayer then
        // reads from lastSafePos.
        CarRotationCalc.lastSafePos = _mainCarReffs[UpgradeHandler.selectedBike].transform.position;
        CreatePlayer();
        if (needIntro)
        {
            chopper.SetActive(true);
            _cam.GetComponent<CamFollow2D>().enabled = false;
            // While parented to the chopper with a static body, the car hangs 6 units below it and
            // ignores physics until FinishIntro releases it.
            _mainCar.transform.SetParent(chopper.transform);
            _mainCar.transform.localPosition = Vector3.zero;
            _mainCar.transform.localPosition -= (Vector3.up * 6);
            _mainCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;

            _cam.offset.z = -30;
            isIntro = true;
            _gameStartPosition = _cam.transform.position;
            startRotation = _cam.transform.eulerAngles;
            _cam.transform.position = _introCamPosition.position;

            StartCoroutine(FinishIntro());
            CarRotationCalc.Instance.EmitColorSmoke();
        }
        else
        {
            chopper.SetActive(false);
        }
    }

    IEnumerator FinishIntro()
    {
        yield return new WaitForSeconds(4);
        CarRotationCalc.Instance.StopColorSmoke();
        yield return new WaitForSeconds(1);
        _mainCar.transform.parent = null;
        _mainCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        // The chopper flies 500 units to the right over 4 seconds and is deactivated when the
        // tween completes.
        chopper.transform.DOBlendableMoveBy(Vector3.right * 500, 4).OnComplete(DestroyChopper);
        isIntro = false;
        _cam.transform.DOMove(_gameStartPosition, 1);
        _cam.transform.DORotate(startRotation, 1);

        yield return new WaitForSeconds(1);
        // Following resumes only after the 1-second move and rotate tweens back to the saved start
        // pose have had time to finish.
        _cam.offset.z = -15;
        _cam.GetComponent<CamFollow2D>().enabled = true;
    }
    void DestroyChopper()
    {
        chopper.SetActive(false);
    }
	public void Contiue()
    {
        UIHandlerBase.Instance.ShowPage(GameEnums.Pages.Game);
        // ResetPlayerSafe runs before the old car is destroyed; CreatePlayer then spawns the
        // replacement at lastSafePos.
        CarRotationCalc.Instance.ResetPlayerSafe();
        Destroy(_mainCar);
        CreatePlayer();
        isPause = false;
        MobileControls.instance.GetComponent<Canvas>().enabled = true;
    }
   
    private void CreatePlayer()
    {
       
        GameObject _go = Instantiate(_mainCarReffs[UpgradeHandler.selectedBike], CarRotationCalc.lastSafePos, Quaternion.identity);
        _mainCar = _go;
        _cam.target = _mainCar.transform;
        _cam._car = _go.GetComponent<TruckController>();
        // Stores the spawn position back so lastSafePos matches the new car.
        CarRotationCalc.lastSafePos = _go.transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        if(isIntro)
        {
            // During the intro the camera aims at the chopper every frame, even while the game is
            // paused.
            _cam.transform.LookAt(chopper.transform);
        }
		if(isPause) {
			return;
		}
			val -= Time.deltaTime *2;
			Score = (int)val;

		
	}
    public void LevelComplete()
    {
        isPause = true;

        UIHandlerBase.Instance.ShowPage(GameEnums.Pages.LevelComplete, 3f);
        CamFollow2D.instance.follow = false;
        StartCoroutine(lcEffects());

            UIHandlerBase.Instance.ShowScores();
        MobileControls.instance.GetComponent<Canvas>().enabled = false;
    }
 
    IEnumerator lcEffects()
    {
        yield return new WaitForSeconds(1);
        LevelHandler.finisheffects.SetActive(true);
    }

  

    public void StuntEffect()
    {
       
        GameObject _go = Instantiate(celebEffect, effectPos);
        Destroy(_go, 3);
      
    }
}
