/*
 * Tracks the player's mission point statistics in a table of MissionStats keyed by string. Each
 * MissionStats loads and saves itself through a CNGSAttribute and shares one error code passed by
 * ref.
 */
using System.Collections.Generic;
using Zenmetor.RuntimeDataProtection;

public class PlayerStatisticsManager {

    private const string ATTR_MISSION_STATS_COUNT = "Mission_Stats_Count";
    private const string ATTR_MISSION_STATS = "Mission_Stats_";

    public class MissionStats {
        public void Load( CNGSAttribute attr , ref CNGSAttribute.ErrorCode error ) {
        }

        public void Save( CNGSAttribute attr , ref CNGSAttribute.ErrorCode error ) {
        }

        public Encrypted<int> points;
    }


    private Dictionary<string , PlayerStatisticsManager.MissionStats> planetStatsTable;

    public void ReportMissionPoints( int points , int planet , int mission , PlanetGameMode mode ) {
    }
}
