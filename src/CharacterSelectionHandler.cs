/*
 * Runs a character picker that shows one character object at a time. Next and Prev slide the
 * current object off-screen with iTween, slide the new one to local x 0, and switch between the
 * Play and Lock buttons based on the PlayerPrefs unlock flag for that index. Open seeds the unlock
 * flags on first run and then refreshes the screen. Buying spends coins through StoreManager, or
 * passes control to AdManager when coins are short. CharNum is the shared cursor that every method
 * reads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectionHandler : MonoBehaviour
{
    /// <summary>
    /// Start assigns this, so it points at the most recently started instance.
    /// </summary>
    public static CharacterSelectionHandler instance;

    public Button PrevBtn;
    public Button NextBtn;
    public Button PlayBtn;
    public Button LockBtn;
    public Text CharName_txt;
    public GameObject[] AllChar_objs;
    public string[] Char_names;
    public Text buyText_Characters;
    /// <summary>
    /// CharNum indexes AllChar_objs, Char_names and the StoreManager arrays together. It starts at
    /// 0 and stays in range only because Prev and Next are disabled at the ends.
    /// </summary>
    int CharNum;

    [Header("Audio")]
    public AudioClip[] Sounds_m;
    public AudioSource audioSource;
    void Start()
    {
        instance = this;
        Open();
    }

    public void Open()
    {
        LevelSelectionHandler.CPage = "Cs";
        gameObject.SetActive(true);
        LevelSelectionHandler.Instance.OpenedPage = gameObject;

        // A missing key for index 0 marks a first run. Entries 1 to AllChar_objs.Length-1 are set
        // to 0, and character 0 and weapon 0 are unlocked.
        if (!PlayerPrefs.HasKey(StoreManager.CharacterUnlocked[0]))
        {
            for (int i = 1; i < AllChar_objs.Length; i++)
            {
                PlayerPrefs.SetInt(StoreManager.CharacterUnlocked[i], 0);
            }
            PlayerPrefs.SetInt(StoreManager.CharacterUnlocked[0], 1);
            PlayerPrefs.SetInt(StoreManager.weaponsUnlockSystem[0], 1);
        }

        // Open only disables buttons here and never re-enables them. With 3 characters and CharNum
        // 0, Prev is disabled, and Next stays enabled because 0+1 < 3.
        if (CharNum <= 0)
        {
            PrevBtn.interactable = false;
        }
        if (CharNum + 1 >= AllChar_objs.Length)
        {
            NextBtn.interactable = false;
        }
        setUpDetails();
        CheckForLocks();
        AdManager.instance.RunActions(AdManager.PageType.characterUpgrade, 1, 0);
    }

    public void setUpDetails()
    {
        Debug.LogError(CharNum + " : " + StoreManager.CharacterUnlocked[CharNum] + " :: " + PlayerPrefs.GetInt(StoreManager.CharacterUnlocked[CharNum]));
        // A stored 0 means locked, so the price and LockBtn are shown. Any other value shows
        // PlayBtn.
        if (PlayerPrefs.GetInt(StoreManager.CharacterUnlocked[CharNum]) == 0)
        {
            buyText_Characters.text = "" + StoreManager.CharacterPrice[CharNum];
            PlayBtn.gameObject.SetActive(false);
            LockBtn.gameObject.SetActive(true);
        }
        else
        {
            PlayBtn.gameObject.SetActive(true);
            LockBtn.gameObject.SetActive(false);
        }

    }
    public void NextChar()
    {
        // The old index is passed before the increment, so the coroutine hides the character that
        // is leaving.
        StartCoroutine(hideChar(CharNum));
        iTween.MoveTo(AllChar_objs[CharNum].gameObject, iTween.Hash("x", -1000, "islocal", true));

        CharNum++;

        if (PlayerPrefs.GetInt(StoreManager.CharacterUnlocked[CharNum]) == 0)
        {
            PlayBtn.gameObject.SetActive(false);
            LockBtn.gameObject.SetActive(true);
            buyText_Characters.text = "" + StoreManager.CharacterPrice[CharNum];

        }
        else
        {
            Debug.Log("enable----");
            PlayBtn.gameObject.SetActive(true);
            LockBtn.gameObject.SetActive(false);
        }
        AllChar_objs[CharNum].SetActive(true);
        iTween.MoveTo(AllChar_objs[CharNum].gameObject, iTween.Hash("x", 0, "islocal", true));
        PrevBtn.interactable = true;
        NextBtn.interactable = true;

        CharName_txt.text = " " + Char_names[CharNum];
        // With 3 characters, once CharNum reaches 2, 2+1 >= 3 disables Next.
        if (CharNum + 1 >= AllChar_objs.Length)
        {
            NextBtn.interactable = false;
        }
        Btn_Sound(1);
    }
    IEnumerator hideChar(int index)
    {
        yield return new WaitForSeconds(0.5f);
        // The hide is skipped if the user came back to this character within the 0.5 seconds, so
        // the visible one is not turned off.
        if (index != CharNum)
            AllChar_objs[index].SetActive(false);
    }
    public void PrevChar()
    {
        StartCoroutine(hideChar(CharNum));
        // The character slides out to the right, mirroring NextChar.
        iTween.MoveTo(AllChar_objs[CharNum].gameObject, iTween.Hash("x", 1000, "islocal", true));

        CharNum--;

        if (PlayerPrefs.GetInt(StoreManager.CharacterUnlocked[CharNum]) == 0)
        {
            PlayBtn.gameObject.SetActive(false);
            LockBtn.gameObject.SetActive(true);
            buyText_Characters.text = "" + StoreManager.CharacterPrice[CharNum];

        }
        else
        {
            Debug.Log("enable----");
            PlayBtn.gameObject.SetActive(true);
            LockBtn.gameObject.SetActive(false);
        }
        AllChar_objs[CharNum].SetActive(true);
        iTween.MoveTo(AllChar_objs[CharNum].gameObject, iTween.Hash("x", 0, "islocal", true));
        PrevBtn.interactable = true;
        NextBtn.interactable = true;

        CharName_txt.text = " " + Char_names[CharNum];
        if (CharNum <= 0)
        {
            PrevBtn.interactable = false;
        }
        Btn_Sound(1);
    }
    public void Btn_Sound(int _index)
    {
        audioSource.PlayOneShot(Sounds_m[_index]);
    }
    public void BuyCharacter(int m_Index = 0)
    {
        // The argument is overwritten, so the character on screen is the one bought.
        m_Index = CharNum;

        Btn_Sound(0);
        int coins = PlayerPrefs.GetInt(StoreManager.KEY_COINS);
        Debug.Log(coins + " :: " + StoreManager.CharacterPrice[m_Index] + " :: " + m_Index);
        if (coins >= StoreManager.CharacterPrice[m_Index])
        {
            coins -= StoreManager.CharacterPrice[m_Index];
            // The real deduction goes through StoreManager; the local coins value is not used
            // again. setUpDetails then swaps Lock for Play.
            StoreManager.DeductCoins(StoreManager.CharacterPrice[m_Index]);
            PlayerPrefs.SetInt(StoreManager.CharacterUnlocked[CharNum], 1);
            setUpDetails();
        }
        else
        {
            print("no Cash........");
            // When coins are short, the purchase is handed to AdManager with this object.
            AdManager.instance.BuyItem(3, true, gameObject);
        }
    }
    public void WeaponSelectionA()
    {
        Debug.Log("Selected char " + CharNum);
        // The choice is saved before the screen switches to the weapons page.
        PlayerPrefs.SetInt(StoreManager.selectedCharacterIndex, CharNum);
        LevelSelectionHandler.Instance.Characetrspage.SetActive(false);
        LevelSelectionHandler.Instance.WeaponsPage.SetActive(true);
        WeaponSelection.Instance.Open();
    }

    public void CloseData()
    {
        // Refreshes the lock state, for example after a purchase made elsewhere.
        setUpDetails();
        CheckForLocks();
    }
    public Button unlockBtn;
    void CheckForLocks()
    {
        Debug.Log("check C--- " + PlayerPrefs.GetString("charctersunlocked"));
        // Only the exact string "true" disables unlockBtn, and nothing here enables it again.
        if (PlayerPrefs.GetString("charctersunlocked") == "true")
            unlockBtn.interactable = false;
    }
}
