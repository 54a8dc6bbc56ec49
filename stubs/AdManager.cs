// A plain stand-in for the ad and purchase service: it shows no ads and sells nothing.
using UnityEngine;

public class AdManager
{
    public static AdManager instance = new AdManager();

    public enum PageType
    {
        characterUpgrade
    }

    public void RunActions(PageType page, int action, int value)
    {
    }

    public void BuyItem(int item, bool showMessage, GameObject sender)
    {
    }
}
