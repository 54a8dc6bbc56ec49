/*
 * Shows the weapon page. Open records it as the current page, which needs LevelSelectionHandler's
 * Awake to have set Instance first.
 */
using UnityEngine;

public class WeaponSelection : MonoBehaviour
{
    public static WeaponSelection Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Open()
    {
        LevelSelectionHandler.CPage = "Ws";
        gameObject.SetActive(true);
        LevelSelectionHandler.Instance.OpenedPage = gameObject;
    }
}
