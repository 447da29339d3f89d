using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestData
{
	/// <summary>The game started in this process saves into a fresh folder, set before the game's classes read it.</summary>
	[ModuleInitializer]
	internal static void UseFreshDataFolder() { Environment.SetEnvironmentVariable("GAME_DATA_PATH", Player.NewDataFolder()); }
}

public class SaveTests
{
	static bool s_Started;

	/// <summary>Starts the game in this process, once, through the speed check to the menu (language, save and rider loaded), so
	/// that every save made here holds the check's result, whichever test comes first.</summary>
	static void StartOnce()
	{
		if (s_Started) return;
		Program.Start();
		for (int i = 0; i < 30 && !(GlobalVariables.m_WasFPSChecked && EngineHost.LoadedLevelName == GlobalVariables.m_MainMenuSceneName); i++)
			EngineHost.RunFrames(10);
		EngineHost.RunFrames(10);
		s_Started = true;
	}

	/// <summary>A data folder holding a save with these coins and gems (and best distance of a run), for a game of its own.</summary>
	internal static string SaveWithCoins(int coins, int gems = 0, float bestDistance = 0f)
	{
		StartOnce();
		GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins = coins;
		GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Gems = gems;
		GlobalVariables.m_AllData.m_StatisticData.m_MaxRunDistanceInOneRun = bestDistance;
		GlobalVariables.m_CanSave = true;
		DataManager.Save();
		return Player.CopyOf(Application.persistentDataPath);
	}

	[Fact]
	public void SavedProgressLoadsBackAndAHandEditedSaveIsRefused()
	{
		StartOnce();
		Inventory inventory = GlobalVariables.m_AllData.m_PlayerData.m_Inventory;
		inventory.m_Coins = 1234;
		inventory.m_Gems = 56;
		inventory.m_PurchasedSwords[1] = 1;
		GlobalVariables.m_CanSave = true;
		DataManager.Save();

		GlobalVariables.m_AllData = null;
		DataManager.Load();
		inventory = GlobalVariables.m_AllData.m_PlayerData.m_Inventory;
		Assert.Equal(1234, inventory.m_Coins);
		Assert.Equal(56, inventory.m_Gems);
		Assert.Equal(1, inventory.m_PurchasedSwords[1]);

		BinaryFormatter formatter = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
		SavedData saved;
		using (Stream stream = File.OpenRead(DataManager.m_FilePathForSavedData)) saved = (SavedData)formatter.Deserialize(stream);
		saved.kackuruslukadamsin = 999999;
		using (Stream stream = File.Create(DataManager.m_FilePathForSavedData)) formatter.Serialize(stream, saved);

		DataManager.Load();
		Assert.NotEqual(999999, GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins);
		Assert.False(File.Exists(DataManager.m_FilePathForSavedData));
	}
}
