/*
 * Static helpers for Gserve user data. String constants name the collections that attributes are
 * grouped in. Typed setters write one value either into a named collection of a user or, for meta
 * attributes, under a parent attribute, and each reports its outcome through a ref
 * CNGSAttribute.ErrorCode.
 */
using UnityEngine;

/// <summary>
/// Utility functions for Gserve
/// </summary>
public static class GServeUtil
{
    /// <summary>
    /// Pass these constants as collectionName so each spelling lives in one place. They are static
    /// readonly rather than const, so they are read at run time and cannot be used as switch case
    /// labels or attribute arguments.
    /// </summary>
    public static readonly string COLLECTION_SUMMARY = "Summary";
    public static readonly string COLLECTION_SCORES = "Scores";
    public static readonly string COLLECTION_LOADOUT = "Loadout";
    public static readonly string COLLECTION_INVENTORY = "Inventory";
    public static readonly string COLLECTION_PLAYER_DATA = "PlayerData";
    public static readonly string COLLECTION_MISSION_STATUS = "MissionStatus";
    public static readonly string COLLECTION_MISSION_PROGRESS = "MissionProgress";
    public static readonly string COLLECTION_HIRED_BROS = "HiredBros";
    public static readonly string COLLECTION_PLAYER_STATISTICS = "PlayerStatistics";
    public static readonly string COLLECTION_PLAYER_SHARED_DATA = "PlayerSharedData";

    public static void RegisterCollections()
    {
    }

    #region Set Attribute Value
    /// <summary>
    /// Because error is passed by ref, the caller's variable must be assigned before the call, and
    /// the setter may overwrite whatever value it held.
    /// </summary>
    public static void SetBoolAttributeValue( CNGSUser user, string attributeName, bool value, string collectionName, ref CNGSAttribute.ErrorCode error )
    {
    }

    /// <summary>
    /// Takes a signed long, so negative values fit. SetUIntegerAttributeValue below takes a ulong
    /// instead, whose range starts at 0 and goes past long.MaxValue.
    /// </summary>
    public static void SetIntegerAttributeValue( CNGSUser user, string attributeName, long value, string collectionName, ref CNGSAttribute.ErrorCode error )
    {
    }

    public static void SetUIntegerAttributeValue( CNGSUser user, string attributeName, ulong value, string collectionName, ref CNGSAttribute.ErrorCode error )
    {
    }

    public static void SetStringAttributeValue( CNGSUser user, string attributeName, string value, string collectionName, ref CNGSAttribute.ErrorCode error )
    {
    }

    public static void SetFloatAttributeValue( CNGSUser user, string attributeName, float value, string collectionName, ref CNGSAttribute.ErrorCode error )
    {
    }

    /// <summary>
    /// Vector3 is a struct, so the setter receives a copy of the caller's vector.
    /// </summary>
    public static void SetVector3AttributeValue( CNGSUser user, string attributeName, Vector3 value, string collectionName, ref CNGSAttribute.ErrorCode error )
    {
    }
    #endregion

    #region Set Meta Attribute Value
    /// <summary>
    /// Meta setters take no user and no collection name; the value is addressed by attributeName
    /// under parentAttribute instead.
    /// </summary>
    public static void SetBoolMetaAttributeValue( string attributeName, bool value, CNGSAttribute parentAttribute, ref CNGSAttribute.ErrorCode error )
    {
    }

    public static void SetIntegerMetaAttributeValue( string attributeName, long value, CNGSAttribute parentAttribute, ref CNGSAttribute.ErrorCode error )
    {
    }

    public static void SetUIntegerMetaAttributeValue( string attributeName, ulong value, CNGSAttribute parentAttribute, ref CNGSAttribute.ErrorCode error )
    {
    }

    public static void SetStringMetaAttributeValue( string attributeName, string value, CNGSAttribute parentAttribute, ref CNGSAttribute.ErrorCode error )
    {
    }

    public static void SetFloatMetaAttributeValue( string attributeName, float value, CNGSAttribute parentAttribute, ref CNGSAttribute.ErrorCode error )
    {
    }

    public static void SetVector3MetaAttributeValue( string attributeName, Vector3 value, CNGSAttribute parentAttribute, ref CNGSAttribute.ErrorCode error )
    {
    }
    #endregion

    public static void Debug_LogError( string message )
    {
    }
}
