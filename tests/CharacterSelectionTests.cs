/*
 * Checks the character page's saved keys, button states and page links after driving it as the
 * example does. The constructor clears PlayerPrefs and then builds a new scene, and xUnit makes a
 * new instance for each test. Every test therefore starts from no saved keys and a freshly started
 * page, with the static Instance and CPage fields overwritten by that build.
 */
using UnityEngine;
using Xunit;

public class CharacterSelectionTests
{
    CharacterSelectionHandler page;

    public CharacterSelectionTests()
    {
        // The clear has to come before Build, so that Start sees a first run.
        PlayerPrefs.DeleteAll();
        page = Scene.Build();
    }

    [Fact]
    public void OpenSavesTheFirstRunUnlocksOnce()
    {
        Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.weaponsUnlockSystem[0]));
        Assert.True(PlayerPrefs.HasKey(StoreManager.CharacterUnlocked[2]));
        Assert.False(page.PrevBtn.interactable);
        Assert.True(page.PlayBtn.gameObject.activeSelf);
        Assert.Equal("Cs", LevelSelectionHandler.CPage);
        Assert.Same(page.gameObject, LevelSelectionHandler.Instance.OpenedPage);

        // With character 1 saved as unlocked, a second start must keep that value rather than redo
        // the first-run unlocks, so Play shows for it.
        PlayerPrefs.SetInt(StoreManager.CharacterUnlocked[1], 1);
        page = Scene.Build();
        page.NextChar();
        Assert.True(page.PlayBtn.gameObject.activeSelf);
    }

    [Fact]
    public void NextAndPrevBrowseTheCharacters()
    {
        page.NextChar();
        Assert.True(page.AllChar_objs[1].activeSelf);
        // The label carries a leading space.
        Assert.Equal(" " + page.Char_names[1], page.CharName_txt.text);
        Assert.True(page.LockBtn.gameObject.activeSelf);
        // The price shown comes from CharacterPrice[1], which is 500.
        Assert.Equal("500", page.buyText_Characters.text);
        Assert.True(page.NextBtn.interactable);

        page.NextChar();
        // Index 2 is the last character, so Next stops being interactable.
        Assert.False(page.NextBtn.interactable);
        page.PrevChar();
        // The checks on which character is shown come only after a frame.
        MonoBehaviour.Frame();
        Assert.False(page.AllChar_objs[0].activeSelf);
        Assert.True(page.AllChar_objs[1].activeSelf);
        page.PrevChar();
        Assert.False(page.PrevBtn.interactable);
    }

    [Fact]
    public void BuyTakesThePriceOnlyWhenTheCoinsReach()
    {
        PlayerPrefs.SetInt(StoreManager.KEY_COINS, 499);
        page.NextChar();
        page.BuyCharacter();
        // 499 is below the price of 500, so nothing is taken and the lock stays.
        Assert.Equal(499, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
        Assert.True(page.LockBtn.gameObject.activeSelf);

        PlayerPrefs.SetInt(StoreManager.KEY_COINS, 510);
        page.BuyCharacter();
        // 510 minus 500 leaves 10.
        Assert.Equal(10, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
        Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.CharacterUnlocked[1]));
        Assert.True(page.PlayBtn.gameObject.activeSelf);
    }

    [Fact]
    public void PlaySavesTheCharacterAndOpensTheWeaponPage()
    {
        page.NextChar();
        page.WeaponSelectionA();
        // The index of the current character is saved as the selection.
        Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.selectedCharacterIndex));
        Assert.False(page.gameObject.activeSelf);
        Assert.True(LevelSelectionHandler.Instance.WeaponsPage.activeSelf);
        Assert.Same(LevelSelectionHandler.Instance.WeaponsPage, LevelSelectionHandler.Instance.OpenedPage);
    }

    [Fact]
    public void CloseDataShowsWhatWasSavedWhileAway()
    {
        page.NextChar();
        PlayerPrefs.SetInt(StoreManager.CharacterUnlocked[1], 1);
        // The stored text's case matters: "True" leaves UnlockAll interactable, while "true" makes
        // it non-interactable.
        PlayerPrefs.SetString("charctersunlocked", "True");
        page.CloseData();
        Assert.True(page.PlayBtn.gameObject.activeSelf);
        Assert.True(page.unlockBtn.interactable);

        PlayerPrefs.SetString("charctersunlocked", "true");
        page.CloseData();
        Assert.False(page.unlockBtn.interactable);
    }
}
