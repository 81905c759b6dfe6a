// Stand-in for the ads and in-app billing manager: no ad is shown, and every purchase answers
// unpaid and changes nothing.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    void Awake()
    {
        instance = this;
    }

    public void BuyItem(int productIndex, bool consumable, GameObject buyer)
    {
        Debug.Log("Purchase " + productIndex + " not paid");
    }
}
