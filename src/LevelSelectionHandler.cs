/*
 * Keeps links to the three pages and a static page code, and Awake makes this object the shared
 * Instance.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour
{
    public static string CPage;
    public static LevelSelectionHandler Instance;

    public GameObject OpenedPage;
    public GameObject Characetrspage;
    public GameObject WeaponsPage;

    void Awake()
    {
        Instance = this;
    }
}
