// Does Unity's part: builds the scene, starts it, and delivers the clicks read a line each.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Creates a named GameObject and returns a new T attached to it, whose gameObject leads back
    /// to that object.
    /// </summary>
    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Wires a levels object, a hidden weapon page and the character page, then starts them by
    /// hand.
    /// </summary>
    public static CharacterSelectionHandler Build()
    {
        LevelSelectionHandler levels = Make<LevelSelectionHandler>("Levels");
        levels.WeaponsPage = Make<WeaponSelection>("WeaponsPage").gameObject;
        levels.WeaponsPage.SetActive(false);
        CharacterSelectionHandler page = Make<CharacterSelectionHandler>("CharactersPage");
        levels.Characetrspage = page.gameObject;
        // The three names, the three objects and the three-entry StoreManager arrays are matched
        // by index.
        page.Char_names = new string[] { "Ranger", "Scout", "Heavy" };
        page.AllChar_objs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            page.AllChar_objs[i] = new GameObject(page.Char_names[i]);
            // Only character 0 starts visible, matching the first name in the label.
            page.AllChar_objs[i].SetActive(i == 0);
        }
        page.CharName_txt = Make<Text>("CharName");
        page.CharName_txt.text = page.Char_names[0];
        page.buyText_Characters = Make<Text>("Price");
        page.PrevBtn = Make<Button>("Prev");
        page.NextBtn = Make<Button>("Next");
        page.PlayBtn = Make<Button>("Play");
        page.LockBtn = Make<Button>("Lock");
        page.unlockBtn = Make<Button>("UnlockAll");
        page.Sounds_m = new AudioClip[] { new AudioClip { name = "Buy" }, new AudioClip { name = "Swipe" } };
        page.audioSource = Make<AudioSource>("Audio");

        // Both Awake calls run before Start, so the static Instance fields point at this build's
        // objects when the page starts. The tests expect Start to record the page in
        // LevelSelectionHandler.Instance.OpenedPage.
        levels.gameObject.SendMessage("Awake");
        levels.WeaponsPage.SendMessage("Awake");
        page.gameObject.SendMessage("Start");
        return page;
    }

    /// <summary>
    /// Acts like a real click: onClick runs only when the button is interactable and both the
    /// button and the page are active. Otherwise it prints the button's name with "is off", so once
    /// play hides the page, every click reports off.
    /// </summary>
    static void Click(CharacterSelectionHandler page, Button button, Action onClick)
    {
        if (button.interactable && button.gameObject.activeSelf && page.gameObject.activeSelf)
            onClick();
        else
            Console.WriteLine(button.gameObject.name + " is off");
    }

    public static void Main()
    {
        CharacterSelectionHandler page = Build();
        // Starting from an empty command prints the state once before any input. The loop ends at
        // quit or at end of input, where ReadLine gives null.
        for (string command = ""; command != null && command != "quit"; command = Console.ReadLine())
        {
            if (command == "prev")
                Click(page, page.PrevBtn, page.PrevChar);
            else if (command == "next")
                Click(page, page.NextBtn, page.NextChar);
            else if (command == "buy")
                Click(page, page.LockBtn, () => page.BuyCharacter());
            else if (command == "play")
                Click(page, page.PlayBtn, page.WeaponSelectionA);
            else if (command == "close")
                page.CloseData();
            // Resumes the coroutines the command started, so the printed line shows their next
            // step.
            MonoBehaviour.Frame();
            // The name is trimmed because the page writes it with a leading space, as the tests
            // show; coins read 0 before any are saved.
            Console.WriteLine("Page " + LevelSelectionHandler.CPage + " | " + page.CharName_txt.text.Trim() + " | coins " + PlayerPrefs.GetInt(StoreManager.KEY_COINS)
                + " | " + (page.LockBtn.gameObject.activeSelf ? "locked, price " + page.buyText_Characters.text : "unlocked"));
        }
    }
}
