/*
 * Defines item definitions as Inspector-edited components: the ItemData base, bundles of fixed and
 * weighted random items, crates, and a manager. The manager keeps default and dynamically loaded
 * item arrays, along with bundle details and collections.
 */
using UnityEngine;
using System;

[AddComponentMenu("Scripts/ItemData/ItemData")]
public class ItemData : MonoBehaviour
{
    /// <summary>
    /// This is still serialized even though it is hidden. FullBundleName reads its assetName.
    /// </summary>
    [HideInInspector]
    public Loader.BundleDetails itemDetails = new Loader.BundleDetails();
    public bool includeInDataManager = true;
    public string itemId = "00000";
    public string itemIAPKey = "B0000";
    public string itemName = "New Item";
    public string localizedDescription = "Evil item effect";
    public string localizedIAPBonusText = "Bonus Item";
    public string[] categories = { "Default" };
    public string collectionExportId;
    /// <summary>
    /// Kept out of serialization, so it starts at 0 every time the object is loaded.
    /// </summary>
    [NonSerialized]
    private int collectionId;
    public string itemIconName;
    public GameCurrency buyPrice = new GameCurrency(GameCurrency.Type.Hard, 100);
    public bool isNew;
    public int unlockLevel;
    public bool isStackable;
    public LevelData[] levelData;
    public GameCurrency[] upgradePrice = new GameCurrency[2];
    public GameCurrency barrierPrice = new GameCurrency(GameCurrency.Type.Hard, 0);
    public GameCurrency[] sellPrice;
    public string mainStat = "Damage: ";
    public int order;

    /// <summary>
    /// The item's level and the stat changes it brings.
    /// </summary>
    public int Level;
    public EntityStatModifiers statModifiers;

    /// <summary>
    /// The item's bundle under the folder of the bundle type.
    /// </summary>
    public string FullBundleName(Loader.BundleType bundleType)
    {
        // The enum name is lowercased and used as a folder. For example, Gun with assetName
        // "rifle" gives "gun/rifle", and the defaults give "none/empty".
        return bundleType.ToString().ToLowerInvariant() + "/" + itemDetails.assetName;
    }

    public GameCurrency BuyPrice
    {
        set
        {
        }
    }

    /// <summary>
    /// Inside ItemData, this nested type hides the top-level LevelData singleton. Each entry names
    /// one field and gives its values, defaulting to ClipSize with 10 and 11.
    /// </summary>
    [Serializable]
    public class LevelData
    {
        public string fieldName;

        public float[] fieldValue;

        public LevelData()
        {
            this.fieldName = "ClipSize";
            this.fieldValue = new float[2] { 10f, 11f };
        }
    }
}

/// <summary>
/// A fixed entry of a bundle: an item id and how many of it the bundle gives.
/// </summary>
[Serializable]
public class BundleItem
{
    public string itemId;

    public int count;

    public BundleItem(string itemId, int count)
    {
        this.itemId = itemId;
        this.count = count;
    }
}

/// <summary>
/// Weighted categories for picking random bundle contents. A new one holds one primary category
/// with one secondary, both "Item" at weight 1.
/// </summary>
[Serializable]
public class RandomBundleItem
{
    [Serializable]
    public class PotentialCategory
    {
        public string category = "Item";

        public float weight = 1f;
    }

    [Serializable]
    public class PrimaryCategory
    {
        public PotentialCategory mainCategory;

        public PotentialCategory[] secondaryCategories;

        public bool lockByLevel;
    }

    public PrimaryCategory[] primaryCategories;

    public RandomBundleItem()
    {
        this.primaryCategories = new PrimaryCategory[1]
        {
      new PrimaryCategory()
      {
          mainCategory = new PotentialCategory(),
          secondaryCategories = new PotentialCategory[1]
          {
        new PotentialCategory()
          }
      }
        };
    }
}

[AddComponentMenu("Scripts/ItemData/ItemDataBundle")]
public class ItemDataBundle : ItemData
{
    /// <summary>
    /// By default this is one entry giving four of a single item id.
    /// </summary>
    public BundleItem[] foundItems = new BundleItem[1]
    {
    new BundleItem("10013", 4)
    };
    public string[] randomItemCategories;
    public RandomBundleItem[] randomItems;

    /// <summary>
    /// The field initializer for foundItems runs before this body, so a new bundle starts with one
    /// found entry and one random entry.
    /// </summary>
    public ItemDataBundle()
    {
        this.randomItems = new RandomBundleItem[1]
        {
      new RandomBundleItem()
        };
    }
}

[AddComponentMenu("Scripts/ItemData/ItemDataCrate")]
public class ItemDataCrate : ItemData
{
    public string[] foundItemCategories;
}
[AddComponentMenu("Scripts/ItemData/ItemDataManager")]
public class ItemDataManager : MonoBehaviour
{
    [HideInInspector]
    public ItemData[] itemDataDefault;
    private ItemData[] itemDataDynamic;
    public Loader.BundleDetails[] items;
    private bool loadingDynamicItems;
    public CollectionData[] collections;

    public ItemDataManager()
    {
    }

    private void Awake()
    {
    }

    public void LoadDynamicItems()
    {
    }

    private void ResetDynamicItems()
    {
    }

    /// <summary>
    /// Its parameters match Loader.DownloadPrefabsCompleteDelegate, so it can be passed as that
    /// callback.
    /// </summary>
    private void OnItemLoadComplete(UnityEngine.Object[] prefabs, object notUsed)
    {
    }

    private void InitCollections()
    {
    }
}
