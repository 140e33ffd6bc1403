/*
 * A singleton holding per-planet mission data. A PlanetData object carries counts, scene names,
 * mastery values and bonuses, barrier flags, unlocked-mission counts, thumbnails and recommended
 * power, several of them in two-dimensional arrays. OnLoadComplete receives loaded text together
 * with its asset info. The manager keeps an array of PlanetData plus a handler for change
 * notifications.
 */
using UnityEngine;

public class PlanetDataManager : SingletonClass<PlanetDataManager> {

    public static readonly int NumPlanetMax = 0;
    public static readonly int NumMissionMax = 0;

    /// <summary>
    /// Listeners receive the whole manager, so they read whatever state they need from it rather
    /// than a changed value.
    /// </summary>
    public delegate void OnPlanetDataChanged( PlanetDataManager data );

    public class PlanetData {
        public PlanetDataManager owner;
        public int loadCount;

        public int numPlanets;
        public int[] numMissions;
        public string[,] sceneName;
        /// <summary>
        /// These are rectangular two-dimensional arrays whose elements are themselves int arrays,
        /// so each cell holds a list of values of its own length.
        /// </summary>
        public int[,][] masteryValues;
        public int[,][] masteryBonuses;
        public int[,] barrierFlags; 

        public int[] numMissionsUnlocked;

        public string[] planetThumbnails;

        private static readonly int Prop_Name = 0;
        private static readonly int Prop_Scene = 0;
        private static readonly int Prop_Image = 0;
        private static readonly int Prop_Unlock = 0;
        private static readonly int Prop_Barrier = 0;
        private static readonly int Prop_Power = 0;
        private static readonly int Prop_Mastery = 0;
        public int[] recommendedPower;

        public void Init( PlanetDataManager manager ) {
        }

        public void Reset() {

        }

        public void OnLoadComplete( string text, object assetInfo ) {            
        }

    }

    public event OnPlanetDataChanged PlanetDataChangedEvent {
        add {
        }
        remove {
        }
    }

    private PlanetDataManager.PlanetData[] planetData;
    private bool initialized;
    private PlanetDataManager.OnPlanetDataChanged planetDataChangedHandler;

    public void Reset() {

    }

    public void LoadPlanetData() {

    }

    public void OnPlanetDataLoadComplete() {

    }

}
