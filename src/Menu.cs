/*
 * StartGame asks the shared UI handler to show the level selection page.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
   
    void Awake()
    {
        
    }
    public void StartGame()
    {
        UIHandlerBase.Instance.ShowPage(GameEnums.Pages.Levels, 1f);
    }
    void Update()
    {
        
    }

}
