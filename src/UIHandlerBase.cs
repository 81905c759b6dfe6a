using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one page of the scene's UI at a time, the page at StartPageIndex on load.
/// </summary>
public class UIHandlerBase : MonoBehaviour
{
    public static UIHandlerBase Instance;
    public static int StartPageIndex;

    [SerializeField] GameObject[] pages;
    [SerializeField] Text scoreText;

    public virtual void Awake()
    {
        Instance = this;
        ShowPage(StartPageIndex);
    }

    public void ShowPage(int index, float delay = 0)
    {
        StartCoroutine(ShowPageAfter(index, delay));
    }

    IEnumerator ShowPageAfter(int index, float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(i == index);
        }
    }

    public void ShowScores()
    {
        scoreText.text = GameManager.Score.ToString();
    }

    /// <summary>
    /// Pauses the game and hides the touch controls at once, as LevelComplete does; the retry page
    /// follows after delay seconds.
    /// </summary>
    public IEnumerator ShowRetryPage(float delay)
    {
        GameManager.isPause = true;
        MobileControls.instance.GetComponent<Canvas>().enabled = false;
        yield return new WaitForSeconds(delay);
        ShowPage(GameEnums.Pages.Retry);
    }
}
