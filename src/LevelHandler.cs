/*
 * On awake, hides every level object, shows the one at the static current level index, and caches
 * then hides the finish effects object.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour
{
    [SerializeField] private GameObject[] allLevels;
    [SerializeField] private bool isTesting;
    [SerializeField] private int testingLevel;

    public static GameObject finisheffects;
   
    void Awake()
    {
        if (isTesting)
        {
            // The inspector value is one-based, so 3 selects allLevels[2].
            LevelSelectionHandler.currentLevel = testingLevel - 1;
        }

        foreach (var i in allLevels)
        {            
                i.SetActive(false);
        }

        allLevels[LevelSelectionHandler.currentLevel].SetActive(true);
       
        finisheffects = GameObject.Find("FinishEffects");
        finisheffects.SetActive(false); 
    }

    void Update()
    {
    }
}
