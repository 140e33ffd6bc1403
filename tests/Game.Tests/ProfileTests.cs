/*
 * Tests build profile, purchase, sound and data-bundle objects directly and check, mostly through
 * Scene.Field on private fields, what their constructors and loaders leave behind. The constructor
 * resets the engine host and records every log line as "type: message", so tests can assert how
 * many lines were logged and their exact text. Purchase tests feed JSON built by Callback, keyed
 * by the plugin's parameter names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	/// <summary>
	/// Filled by the log callback; each test instance gets its own list.
	/// </summary>
	readonly List<string> logged = new List<string>();

	public ProfileTests()
	{
		EngineHost.Reset();
		// Registered after Reset, in the "type: line" form that the sound theme test matches
		// exactly.
		Application.RegisterLogCallback((line, stack, type) => logged.Add(type + ": " + line));
	}

	[Fact]
	public void LocalProfileBuildsItsTablesAndMissionProgressAndLoadsTheXpTable()
	{
		// All three dependencies are null; LocalProfile's constructor must still build its parts.
		ProfileManager manager = new ProfileManager(null, null, null);
		LocalProfile profile = new LocalProfile(null, new BroListManager(), manager);

		Assert.IsType<MissionStatus>(Scene.Field(profile, "missionStatus"));
		Assert.IsType<PlayerStatisticsManager>(Scene.Field(profile, "playerStatistics"));
		LevelData levels = ((PlayerData)Scene.Field(profile, "playerData")).levelData;
		// The player's level data is the shared singleton, not a copy.
		Assert.Same(SingletonClass<LevelData>.Instance, levels);
		foreach (string table in new[] { "totalXP", "HP", "bonusCurrency", "rank" })
			Assert.Equal(150, ((Array)Scene.Field(levels, table)).Length);

		MissionProgressManager local = (MissionProgressManager)Scene.Field(profile, "localMissionProgress");
		MissionProgressManager arcade = (MissionProgressManager)Scene.Field(profile, "arcadeMissionProgress");
		// The active progress starts as the local one; arcade progress is a separate object that
		// does not save.
		Assert.Same(local, Scene.Field(profile, "activeMissionProgress"));
		Assert.NotSame(local, arcade);
		Assert.True((bool)Scene.Field(local, "isSavingEnabled"));
		Assert.False((bool)Scene.Field(arcade, "isSavingEnabled"));
		Assert.Same(manager, Scene.Field(arcade, "profileManager"));
		Assert.Empty(arcade.collectables);
		Assert.IsType<MissionScoreManager>(Scene.Field(arcade, "scoreManager"));
		Assert.IsType<EntityStatModifiers>(Scene.Field(arcade, "accumulatedEnemyStatModifier"));
	}

	[Fact]
	public void MissionStatusDataHasOneRowPerGameMode()
	{
		MissionStatus.StatusData status = new MissionStatus.StatusData();

		// One row per PlanetGameMode value; the mastery flags also have MaxSupportedMissions
		// columns.
		int modes = Enum.GetValues(typeof(PlanetGameMode)).Length;
		Assert.Equal(modes, status.numMissionsUnlocked.Length);
		Assert.Equal(modes, status.numMissionsComplete.Length);
		Assert.Equal(modes, status.missionMasteryFlags.GetLength(0));
		Assert.Equal(MissionStatus.MaxSupportedMissions, status.missionMasteryFlags.GetLength(1));
	}

	static string Callback(string state, params string[] keysAndValues)
	{
		// The state is always present under the transaction-state key; the remaining arguments are
		// taken as key, value pairs. Callback("S", k, v) gives two entries. An odd count throws on
		// keysAndValues[i + 1].
		Dictionary<string, object> values = new Dictionary<string, object> { { m_iOSPlugin.IN_APP_PURCHASE_PARAM_TRANSACTION_STATE, state } };
		for (int i = 0; i < keysAndValues.Length; i += 2)
			values[keysAndValues[i]] = keysAndValues[i + 1];
		return JsonSerializer.Serialize(values);
	}

	[Fact]
	public void PurchaseCallbackGivesStateProductTransactionReceiptAndDate()
	{
		// A complete purchased callback: every field is read and one log line naming the product
		// is written.
		CInAppPurchaseTransaction purchase = new CInAppPurchaseTransaction(Callback("PLUGIN_IN_APP_PURCHASE_STATE_PURCHASED",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_PRODUCT_ID, "coins_100",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_TRANSACTION_ID, "T-7",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_RECEIPT, "receipt-data",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_DATE, "2014-05-01"));

		Assert.Equal(CInAppPurchaseTransaction.TransactionState.TransactionStatePurchased, Scene.Field(purchase, "m_TransactionState"));
		Assert.Equal("coins_100", Scene.Field(purchase, "m_ProductIdentifier"));
		Assert.Equal("T-7", Scene.Field(purchase, "m_TransactionIdentifier"));
		Assert.Null(Scene.Field(purchase, "m_ErrorDescription"));
		Assert.Equal("receipt-data", Scene.Field(purchase, "m_ReceiptDescription"));
		Assert.Equal("2014-05-01", Scene.Field(purchase, "m_Date"));
		Assert.Single(logged);
		Assert.Contains("ProductID = coins_100", logged[0]);
	}

	[Fact]
	public void FailedOrBrokenPurchaseCallbacksKeepWhatWasReadBeforeTheFault()
	{
		// No transaction id is supplied, so it stays null while the error description is read.
		CInAppPurchaseTransaction failed = new CInAppPurchaseTransaction(Callback("PLUGIN_IN_APP_PURCHASE_STATE_FAILED",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_PRODUCT_ID, "coins_100",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_ERROR_DESCRIPTION, "cancelled",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_RECEIPT, "",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_DATE, "2014-05-01"));
		Assert.Equal(CInAppPurchaseTransaction.TransactionState.TransactionStateFailed, Scene.Field(failed, "m_TransactionState"));
		Assert.Null(Scene.Field(failed, "m_TransactionIdentifier"));
		Assert.Equal("cancelled", Scene.Field(failed, "m_ErrorDescription"));

		// No receipt is supplied; the product id before it is read but the date after it stays
		// null, though the JSON has one.
		CInAppPurchaseTransaction noReceipt = new CInAppPurchaseTransaction(Callback("PLUGIN_IN_APP_PURCHASE_STATE_RESTORED",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_PRODUCT_ID, "gun_2",
			m_iOSPlugin.IN_APP_PURCHASE_PARAM_DATE, "2014-05-02"));
		Assert.Equal(CInAppPurchaseTransaction.TransactionState.TransactionStateRestored, Scene.Field(noReceipt, "m_TransactionState"));
		Assert.Equal("gun_2", Scene.Field(noReceipt, "m_ProductIdentifier"));
		Assert.Null(Scene.Field(noReceipt, "m_Date"));

		// A string that is not JSON is kept as m_Param and no fields are read.
		CInAppPurchaseTransaction notJson = new CInAppPurchaseTransaction("purchased");
		Assert.Equal("purchased", Scene.Field(notJson, "m_Param"));
		Assert.Null(Scene.Field(notJson, "m_ProductIdentifier"));
		// Across all three constructions exactly one line is logged.
		Assert.Single(logged);
	}

	[Fact]
	public void SoundThemeIndexesItsEventsByNameAndReportsADuplicate()
	{
		SoundThemeEvent fire = new SoundThemeEvent { eventName = "Fire" }, reload = new SoundThemeEvent { eventName = "Reload" };
		// The third event repeats "Fire"; the index keeps the first one and logs the duplicate.
		SoundTheme theme = Scene.Place<SoundTheme>("Guns", t => t.events = new[] { fire, reload, new SoundThemeEvent { eventName = "Fire" } });
		SoundTheme empty = Scene.Place<SoundTheme>("Quiet");

		var index = (Dictionary<string, SoundThemeEvent>)Scene.Field(theme, "mEvents");
		Assert.Equal(2, index.Count);
		Assert.Same(fire, index["Fire"]);
		Assert.Same(reload, index["Reload"]);
		Assert.Empty((IDictionary)Scene.Field(empty, "mEvents"));
		// Exact text, two spaces before "in" included; no other line is logged.
		Assert.Equal(new[] { "Error: Duplicate event name Fire  in sound theme Guns" }, logged);
	}

	[Fact]
	public void DataBundleRuntimeCachesFieldMetadataUntilTheTableCacheIsDirty()
	{
		// Initialize creates the static instance; the private CacheFieldData is then invoked for
		// two schemas.
		DataBundleRuntime.Initialize();
		DataBundleRuntime runtime = (DataBundleRuntime)Scene.Field(typeof(DataBundleRuntime), "instance");
		MethodInfo cache = typeof(DataBundleRuntime).GetMethod("CacheFieldData", BindingFlags.NonPublic | BindingFlags.Instance);
		cache.Invoke(runtime, new object[] { "ColorSlider", typeof(ColorSliderSchema) });
		cache.Invoke(runtime, new object[] { "DesignerVariables", typeof(DesignerVariablesSchema) });

		var cached = (IDictionary)Scene.Field(runtime, "cachedFieldData");
		IList slider = (IList)cached["ColorSlider"];
		// ColorSlider's cached fields follow declaration order: key, r, g, b.
		Assert.Equal(new[] { "key", "r", "g", "b" }, new[] { 0, 1, 2, 3 }.Select(i => ((FieldInfo)Scene.Field(slider[i], "fInfo")).Name));
		// The key field's id is fieldLead as a one-character string; an ordinary field has a null
		// id.
		Assert.Equal("" + DataBundleKeyAttribute.fieldLead, Scene.Field(slider[0], "fieldID"));
		Assert.Null(Scene.Field(slider[1], "fieldID"));
		object description = ((IList)cached["DesignerVariables"])[1];
		Assert.Equal("0", Scene.Field(description, "fieldID"));
		Assert.False((bool)Scene.Field(description, "staticRes"));

		// Setting TableCacheDirty empties the same dictionary object; the next cache call refills
		// it with one entry.
		runtime.TableCacheDirty = true;
		Assert.Empty(cached);
		cache.Invoke(runtime, new object[] { "ColorSlider", typeof(ColorSliderSchema) });
		Assert.Single(cached);

		// Clear drops the static instance back to null.
		DataBundleRuntime.Clear();
		Assert.Null(Scene.Field(typeof(DataBundleRuntime), "instance"));
	}

	[Fact]
	public void DataBundleUtilsCallsBackWithTheObjectAtTableAndRecordInTheNextFrame()
	{
		AudioClip door = new AudioClip();
		// Assets are registered under table name, separator and key.
		EngineHost.RegisterAsset("Sounds" + DataBundleRuntime.separator + "Door", door);
		AudioClip loaded = null;
		bool tableLoaded = false;

		// Both loads are queued; neither callback may run until the next frame.
		DataBundleUtils.LoadUnityObjectsAtKeyAsync<AudioClip>("Sounds", "Door", clip => loaded = clip);
		DataBundleUtils.LoadUnityObjectsAsync<AudioClip>("Sounds", () => tableLoaded = true);
		Assert.Null(loaded);
		Assert.False(tableLoaded);

		// One step runs both callbacks, the keyed one with the registered clip.
		EngineHost.Step(0.02f);
		Assert.Same(door, loaded);
		Assert.True(tableLoaded);
	}

	[Fact]
	public void DataBundleHashObjectSplitsItsKeyOnTheSeparator()
	{
		// The key is split on the separator into its table and record parts.
		DataBundleHashObject hash = new DataBundleHashObject("Sounds" + DataBundleRuntime.separator + "Door", "3");

		Assert.Equal(new[] { "Sounds", "Door" }, Scene.Field(hash, "keyArr"));
		Assert.Equal("3", hash.ValueAsString);
	}

	[Fact]
	public void BundleAssetInfoWrittenForALanguageIsReadBack()
	{
		// Serialize writes under Resources/posix in dataPath, so the folder is created first.
		Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources", "posix"));
		// The constructor is non-public, so Activator is asked for non-public constructors.
		BundleAssetInfo info = (BundleAssetInfo)Activator.CreateInstance(typeof(BundleAssetInfo), true);
		info.AssetToBundleList = new Dictionary<short, List<short>> { { 1, new List<short> { 2, 3 } } };
		info.BundleDependencyList = new Dictionary<short, List<short>> { { 2, new List<short> { 3 } } };
		info.AssetList = new List<string> { "Door", "Gun" };

		info.Serialize("posix");
		// Deserializing sets the static instance to a new object read from the file, which NotSame
		// confirms.
		info.DeserializeBundleAssetInfo();

		BundleAssetInfo read = (BundleAssetInfo)Scene.Field(typeof(BundleAssetInfo), "instance");
		Assert.NotSame(info, read);
		Assert.Equal(new short[] { 2, 3 }, read.AssetToBundleList[1]);
		Assert.Equal(new short[] { 3 }, read.BundleDependencyList[2]);
		Assert.Equal(info.AssetList, read.AssetList);
	}
}
