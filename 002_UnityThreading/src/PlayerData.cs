/*
 * Holds the player's progress record: XP, a secure currency balance, kills, currency spent, ids of
 * items the player has viewed, several tutorial, upgrade and new-content flags, and the current
 * weapon index. Each stored value has a matching attribute key. Most public members are write-only
 * properties or methods that change the balance or record a viewed item.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerData {

    /// <summary>
    /// The XP and rank table of the player's levels.
    /// </summary>
    public LevelData levelData;

    private static readonly string ATTR_XP = null;
    private static readonly string ATTR_SOFT_CURRENCY = null;
    private static readonly string ATTR_HARD_CURRENCY = null;
    private static readonly string ATTR_VIEWED_ITEM_COUNT = null;
    private static readonly string ATTR_VIEWED_ITEM = null;

    private static readonly string ATTR_DEVICE_NAME = null;
    private static readonly string ATTR_DEVICE_MODEL = null;
    public int XP {
        set {
        }
    }

    private int xp;
    /// <summary>
    /// The balance is held as GameCurrencySecure, while the spent total below is a plain
    /// GameCurrency.
    /// </summary>
    private GameCurrencySecure currency;

    private static readonly string ATTR_KILLS = null;
    private static readonly string ATTR_SOFT_CURRENCY_SPENT = null;
    private static readonly string ATTR_HARD_CURRENCY_SPENT = null;

    /// <summary>
    /// Item ids recorded through SetItemViewed, which takes an item id.
    /// </summary>
    private List<string> viewedItems;

    /// <summary>
    /// Literal attribute keys for the persisted flags and the weapon index. Each key pairs with the
    /// private field of the same name below, and the write-only property of that name sets the
    /// field.
    /// </summary>
    private const string ATTR_UPGRADE_UNLOCKED = "UpgradeUnlocked";
    private const string ATTR_UPGRADE_COLOR_DONE = "UpgradeColorDone";

    private const string ATTR_TUTORIAL_COMPLETE_MOD = "TutorialComplete_Mod";
    private const string ATTR_TUTORIAL_COMPLETE_SWITCH_WEAPON = "TutorialComplete_SwitchWeapon";
    private const string ATTR_TUTORIAL_COMPLETE_FREE_CRATE = "TutorialComplete_FreeCrate";

    private const string ATTR_COLLECTIONS_NEW = "CollectionsNew";
    private const string ATTR_ENDLESS_NEW = "EndlessNew";
    private const string ATTR_CURRENT_WEAPON = "CurrentWeapon";

    /// <summary>
    /// Backing fields for the property setters further down. A maintainer adding a flag needs a
    /// key, a field and a setter together.
    /// </summary>
    private bool upgradeUnlocked;
    private bool upgradeColorDone;

    private bool tutorialCompleteMod;
    private bool tutorialCompleteSwitchWeapon;
    private bool tutorialCompleteFreeCrate;

    private bool collectionsNew;
    private bool endlessNew;

    private int currentWeapon;

    public bool UpgradeUnlocked {
        set {
        }
    }

    public bool UpgradeColorDone {
        set {
        }
    }

    public bool TutorialCompleteMod {
        set {
        }
    }

    public bool TutorialCompleteSwitchWeapon {
        set {
        }
    }

    public bool TutorialCompleteFreeCrate {
        set {
        }
    }

    public bool CollectionsNew {
        set {
        }
    }

    public bool EndlessNew {
        set {
        }
    }

    public int CurrentWeapon {
        set {
        }
    }

    public int Kills {
        set {
        }
    }

    private int kills;
    private GameCurrency currencySpent;

    public void SetupNewProfile() {        
    }

    /// <summary>
    /// Soft and hard amounts arrive as plain ints, while AddCurrency and RemoveCurrency take a
    /// whole GameCurrency value.
    /// </summary>
    public void AddSoftCurrency( int value ) {
    }

    public void AddHardCurrency( int value ) {
    }

    public void AddCurrency( GameCurrency value ) {        
    }

    public void RemoveCurrency( GameCurrency value ) {       
    }

    public void SetItemViewed( string itemId ) {
    }
}
