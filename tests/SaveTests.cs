using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestData
{
	/// <summary>Every test run saves into a fresh folder, set before the game's classes read it.</summary>
	[ModuleInitializer]
	internal static void UseFreshDataFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", path);
	}
}

public class SaveTests
{
	[Fact]
	public void SavedProgressLoadsBackAndAHandEditedSaveIsRefused()
	{
		LocalizationManager.CreateLanguagesNames();
		LocalizationManager.GetLanguageAtStart();
		DataManager.Load();
		PlayerData player = GlobalVariables.m_AllData.m_PlayerData;
		player.m_Inventory.m_Coins = 1234;
		player.m_Inventory.m_Gems = 56;
		player.m_Inventory.m_PurchasedSwords[1] = 1;
		GlobalVariables.m_CanSave = true;
		DataManager.Save();

		GlobalVariables.m_AllData = null;
		DataManager.Load();
		player = GlobalVariables.m_AllData.m_PlayerData;
		Assert.Equal(1234, player.m_Inventory.m_Coins);
		Assert.Equal(56, player.m_Inventory.m_Gems);
		Assert.Equal(1, player.m_Inventory.m_PurchasedSwords[1]);

		BinaryFormatter formatter = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
		SavedData saved;
		using (Stream stream = File.OpenRead(DataManager.m_FilePathForSavedData)) saved = (SavedData)formatter.Deserialize(stream);
		saved.kackuruslukadamsin = 999999;
		using (Stream stream = File.Create(DataManager.m_FilePathForSavedData)) formatter.Serialize(stream, saved);
		File.Delete(DataManager.m_FilePathForSavedDataOne);

		DataManager.Load();
		Assert.NotEqual(999999, GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_Coins);
		Assert.False(File.Exists(DataManager.m_FilePathForSavedData));
	}
}
