/*
 * A component that configures shop specials. Inspector lists give special items with a position
 * and level, price overrides with badge text and start and end dates and times, and level groups
 * bounded by low and high player levels. At runtime it holds the current items, featured item,
 * start time, duration and per-group availability. It also runs a separate timed beginner's pack
 * that can be started, stopped, updated and awarded. The attribute keys name the values it stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu( "Scripts/ItemData/SpecialsManager" )]
public class SpecialsManager : MonoBehaviour {

    private const string ATTR_SPECIALS_USING_OVERRIDES = "UsingOverrides";
    private const string ATTR_SPECIALS_START_TIME = "SpecialsStartTime";
    private const string ATTR_SPECIALS_CURRENT_GROUP = "SpecialsCurrentGroup";
    private const string ATTR_SPECIALS_DURATION = "SpecialsDuration";
    private const string ATTR_SPECIALS_FEATURED_ITEM = "SpecialsFeaturedItem";
    /// <summary>
    /// The shared prefix of the four numbered item keys below, SpecialsItem1 to SpecialsItem4.
    /// </summary>
    private const string ATTR_SPECIALS_ITEM_BASE = "SpecialsItem";
    private const string ATTR_SPECIALS_ITEM1 = "SpecialsItem1";
    private const string ATTR_SPECIALS_ITEM2 = "SpecialsItem2";
    private const string ATTR_SPECIALS_ITEM3 = "SpecialsItem3";
    private const string ATTR_SPECIALS_ITEM4 = "SpecialsItem4";

    private const string ATTR_BEGINNERS_PACK_START_TIME = "BeginnersPackStartTime";
    private const string ATTR_BEGINNERS_PACK_EXPIRED = "BeginnersPackExpired";
    private const string ATTR_BEGINNERS_PACK_VIEWED = "BeginnersPackViewed";

    public enum SpecialPosition {
        SMALL = 0,
        BIG = 1,
        ALL = 2
    }

    [Serializable]
    public class SpecialItemDetails {
        public string itemId;
        /// <summary>
        /// A string here, whereas OverrideDetails.position and the SpecialPosition enum are
        /// integer-based.
        /// </summary>
        public string position;
        public int level;
    }

    [Serializable]
    public class OverrideDetails {
        public string itemId;
        public string description;
        public GameCurrency currency;
        public string badgeText;
        public string badgeColor;
        public int position;
        public string useOnUpload;
        /// <summary>
        /// Dates and times are kept as separate strings for both the start and the end of an
        /// override.
        /// </summary>
        public string startDate;
        public string startTime;
        public string endDate;
        public string endTime;
    }

    [Serializable]
    public class LevelGroupData {
        public int levelGroup;
        public int lowPlayerLevel;
        public int highPlayerLevel;
    }

    public float duration;
    public int maxSmallItems;

    public OverrideDetails[] overrideDetailsList;
    public LevelGroupData[] levelGroupDataList;
    public SpecialItemDetails[] specialDetailsList;
    /// <summary>
    /// One flag per level group.
    /// </summary>
    private bool[] isGroupAvailable;

    private int currentDuration;
    private int startTime;
    private string featuredItem;

    private List<string> currentItems;
    private bool initialized;

    private ProfileManager profileManager;
    private ItemDataManager itemDataManager;
    private float timeRemaining;

    /// <summary>
    /// NonSerialized keeps these out of Unity serialization, so they start at their defaults on
    /// every run. beginnersPackDurationSec has no such attribute and is set in the inspector.
    /// </summary>
    [NonSerialized]
    public bool beginnersPackAvailable;
    [NonSerialized]
    private int beginnersPackStartTime;
    [NonSerialized]
    private bool beginnersPackExpired;
    [NonSerialized]
    public bool beginnersPackViewed;
    public int beginnersPackDurationSec;

    private bool usingOverrides;

    public int CurrentDuration {
        set {
        }
    }

    void Awake() {       
    }

    public void StartBeginnersPack() {
    }

    public void StopBeginnersPack() {
    }

    public void UpdateBeginnersPack() {
    }

    public void Reset() {
    }

    public void InitSpecialItems() {
    }

    public void InitRegularSpecialItems() {
    }

    public void AwardBeginnersPack() {
    }
}
