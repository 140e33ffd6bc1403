/*
 * Base class for local and remote profiles: level, chosen character, inventory, and collected
 * health, speed and defense, along with attribute keys for storing them. Subclasses report whether
 * server data exists and render themselves as JSON. ProfileFieldsToJsonString gives every subclass
 * the shared fields in one object.
 */
using UnityEngine;
using Zenmetor.RuntimeDataProtection;

public abstract class Profile {

    public int Level { set { } }

    protected int level;
    protected BroCharacterType broCharacter;
    protected InventoryManager inventory;
    protected float collectedHealth;
    protected float collectedSpeed;
    protected float collectedDefense;

    protected static readonly int CURRENT_PROFILE_VERSION = 0;
    protected static readonly string ATTR_VERSION = null;
    protected static readonly string ATTR_LEVEL;
    protected static readonly string ATTR_BRO_CHARACTER;
    protected static readonly string ATTR_COLLECTED_HEALTH;
    protected static readonly string ATTR_COLLECTED_SPEED;
    protected static readonly string ATTR_COLLECTED_DEFENSE;

    protected static readonly string ATTR_COLLECTED_HEALTH_NEW;
    protected static readonly string ATTR_ENDLESS_MODE_SCORE;

    public void AddStat( string stat , float value ) {
    }

    public virtual void SetupNewProfile() {        
    }

    public void SetBroCharacter( BroCharacterType broCharacter ) {
    }

    public void EquipBroLoadout( GameObject bro ) {
    }

    public abstract bool GServeDataExists();

    public abstract string ProfileToJsonString();

    /// <summary>
    /// The fields every profile keeps, as a JSON object.
    /// </summary>
    protected string ProfileFieldsToJsonString() {
        // The invariant culture keeps floats written with a dot whatever the device locale, and
        // doubled braces are literal braces in string.Format. For level 3 and collectedSpeed 1.5,
        // the text holds "level":3 and "collectedSpeed":1.5. broCharacter is written through its
        // string form and placed inside quotes.
        return string.Format( System.Globalization.CultureInfo.InvariantCulture,
            "{{\"version\":{0},\"level\":{1},\"broCharacter\":\"{2}\",\"collectedHealth\":{3},\"collectedSpeed\":{4},\"collectedDefense\":{5}}}",
            CURRENT_PROFILE_VERSION, level, broCharacter, collectedHealth, collectedSpeed, collectedDefense );
    }
}
