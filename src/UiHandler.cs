/*
 * Handles game-scene UI actions: pausing and resuming the truck and mobile controls, raising level
 * unlocks before returning to the menu scene, and animating a save-point banner. Awake hides the
 * save point at once, so it appears only through SavePointPresentation.
 */
using UnityEngine;

using DG.Tweening;

public class UiHandler : UIHandlerBase
{
    [SerializeField] Transform savePoint;
    public override void Awake()
    {
        base.Awake();
        if (savePoint)
        {
            SPPresentFinish();
        }            
    }

    public void ShowMenu()
    {
        UIHandlerBase.Instance.ShowPage(GameEnums.Pages.Menu, 0.5f);
    }

    public void PauseGame()
    {
        GameManager.isPause = true;
        GameManager.Instance._mainCar.GetComponent<TruckController>().Pause();
        ShowPage(GameEnums.Pages.Pause);
        MobileControls.instance.GetComponent<Canvas>().enabled = false;
    }
    public void ResumeGame()
    {
        ShowPage(GameEnums.Pages.Game);
        GameManager.isPause = false;
        GameManager.Instance._mainCar.GetComponent<TruckController>().PauseExit();
        MobileControls.instance.GetComponent<Canvas>().enabled = true;
    }

    public void NextLevel()
    {
       
        // Unlocks only when finishing the highest unlocked level; with 3 unlocked, index 2 raises
        // it to 4, while replaying index 0 leaves it at 3.
        if (LevelSelectionHandler.currentLevel >= LevelSelectionHandler.unlockedLevels-1)
        {
            LevelSelectionHandler.unlockedLevels++;
        }
        PlayerPrefs.SetInt(GameEnums.levelsCompleted, LevelSelectionHandler.unlockedLevels);
       
        UIHandlerBase.StartPageIndex = GameEnums.Pages.Levels;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");

    }


    public void SavePointPresentation()
    {
        savePoint.gameObject.SetActive(true);
       
        // From() moves the banner from local Y 200 back to its current position over two seconds,
        // then hides it.
        savePoint.DOLocalMoveY(200, 2f).From().OnComplete(SPPresentFinish);
       
        
    }
    void SPPresentFinish()
    {
        savePoint.gameObject.SetActive(false);
    }


    public void ExitGame()
    {
        StartCoroutine(ShowRetryPage(0));
    }
}
