/*
 * Holds the save keys, the per-character unlock keys and prices, and coin deduction. Index i of
 * CharacterUnlocked and CharacterPrice describes the same character.
 */
using UnityEngine;

public class StoreManager
{
    public const string KEY_COINS = "Coins";
    public const string selectedCharacterIndex = "SelectedCharacter";

    // One entry for each character on the page.
    public static string[] CharacterUnlocked = { "Character0Unlocked", "Character1Unlocked", "Character2Unlocked" };
    public static int[] CharacterPrice = { 0, 500, 1000 };
    public static string[] weaponsUnlockSystem = { "Weapon0Unlocked" };

    /// <summary>
    /// GetInt gives 0 for an absent key, so with no saved coins a deduction of 500 stores -500.
    /// </summary>
    public static void DeductCoins(int amount)
    {
        PlayerPrefs.SetInt(KEY_COINS, PlayerPrefs.GetInt(KEY_COINS) - amount);
    }
}
