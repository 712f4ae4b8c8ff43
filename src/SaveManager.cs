/*
 * Wraps each saved value in PlayerPrefs behind a typed getter and setter, each with its own fixed
 * key and default. Counts such as power-up stocks and upgrade levels change by read, add and write
 * back, and the result is stored as is with no bound. Settings are stored as ints but read back as
 * bools. The unlocked level only ever rises, and the level flags are thresholds on it. Program
 * calls PlayerPrefs.Save when input ends.
 */
using UnityEngine;

/// <summary>
/// The game's saved data, kept in PlayerPrefs.
/// </summary>
public static class SaveManager {
	
	// treats
	public static int GetCoins(){
		// A fresh save starts with no treats.
		return PlayerPrefs.GetInt("Coins", 0);
	}
	
	public static void SetCoins(int value){
		PlayerPrefs.SetInt("Coins", value);
	}
	
	public static int GetBestDistance(){
		return PlayerPrefs.GetInt("Best Distance", 0);
	}
	
	public static void SetBestDistance(int value){
		PlayerPrefs.SetInt("Best Distance", value);
	}
	
	// power ups
	public static int GetExtraSpeed(){
		return PlayerPrefs.GetInt("Extra Speed", 0);
	}
	
	public static void ModifyExtraSpeedBy(int value){
		// Adds a signed change to the stock, so a stock of 3 followed by ModifyExtraSpeedBy(-1)
		// stores 2.
		PlayerPrefs.SetInt("Extra Speed", GetExtraSpeed() + value);
	}
	
	public static int GetShield(){
		return PlayerPrefs.GetInt("Shield", 0);
	}
	
	public static void ModifyShieldBy(int value){
		PlayerPrefs.SetInt("Shield", GetShield() + value);
	}
	
	public static int GetSonicWave(){
		return PlayerPrefs.GetInt("Sonic Wave", 0);
	}
	
	public static void ModifySonicWaveBy(int value){
		PlayerPrefs.SetInt("Sonic Wave", GetSonicWave() + value);
	}
	
	public static int GetRevive(){
		return PlayerPrefs.GetInt("Revive", 0);
	}
	
	public static void ModifyReviveBy(int value){
		// CharacterManager.Revive calls this with -1 for each revive used.
		PlayerPrefs.SetInt("Revive", GetRevive() + value);
	}
	
	// upgrades
	public static int hourglassLevel {
		// Every upgrade level starts at 0, and each Upgrade call below adds exactly one, with no
		// upper limit here.
		get { return PlayerPrefs.GetInt("Hourglass Level", 0); }
	}
	
	public static int treatLevel {
		get { return PlayerPrefs.GetInt("Treat Level", 0); }
	}
	
	public static int toyLevel {
		get { return PlayerPrefs.GetInt("Toy Level", 0); }
	}
	
	public static void UpgradeHourglass(){
		PlayerPrefs.SetInt("Hourglass Level", hourglassLevel + 1);
	}
	
	public static void UpgradeTreatDoubler(){
		PlayerPrefs.SetInt("Treat Level", treatLevel + 1);
	}
	
	public static void UpgradeToy(){
		PlayerPrefs.SetInt("Toy Level", toyLevel + 1);
	}
	
	// settings, on until saved off
	public static bool AudioState(){
		// The default of 1 means on. Only a stored 1 reads as on, so 0 or any other number reads
		// as off.
		return PlayerPrefs.GetInt("Audio", 1) == 1;
	}
	
	/// <summary>
	/// Takes the raw int that AudioState compares with 1.
	/// </summary>
	public static void ChangeAudio(int value){
		PlayerPrefs.SetInt("Audio", value);
	}
	
	public static bool MusicState(){
		return PlayerPrefs.GetInt("Music", 1) == 1;
	}
	
	public static void ChangeMusicState(int value){
		PlayerPrefs.SetInt("Music", value);
	}
	
	// missions
	public static string GetMissionData(){
		// With no mission data saved, the result is an empty string.
		return PlayerPrefs.GetString("Mission Data", string.Empty);
	}
	
	public static void SetMissionData(string data){
		PlayerPrefs.SetString("Mission Data", data);
	}
	
	public static int GetMission1(){
		return PlayerPrefs.GetInt("Mission 1", 0);
	}
	
	public static int GetMission2(){
		// The three mission slots default to ids 0, 1 and 2, so a fresh save holds three different
		// ids.
		return PlayerPrefs.GetInt("Mission 2", 1);
	}
	
	public static int GetMission3(){
		return PlayerPrefs.GetInt("Mission 3", 2);
	}
	
	public static void SetMission1(int id){
		PlayerPrefs.SetInt("Mission 1", id);
	}
	
	public static void SetMission2(int id){
		PlayerPrefs.SetInt("Mission 2", id);
	}
	
	public static void SetMission3(int id){
		PlayerPrefs.SetInt("Mission 3", id);
	}
	
	/// <summary>
	/// Each slot's progress starts at 0.
	/// </summary>
	public static int GetMission1Data(){
		return PlayerPrefs.GetInt("Mission 1 Data", 0);
	}
	
	public static int GetMission2Data(){
		return PlayerPrefs.GetInt("Mission 2 Data", 0);
	}
	
	public static int GetMission3Data(){
		return PlayerPrefs.GetInt("Mission 3 Data", 0);
	}
	
	public static void SetMission1Data(int value){
		PlayerPrefs.SetInt("Mission 1 Data", value);
	}
	
	public static void SetMission2Data(int value){
		PlayerPrefs.SetInt("Mission 2 Data", value);
	}
	
	public static void SetMission3Data(int value){
		PlayerPrefs.SetInt("Mission 3 Data", value);
	}
	
	// levels: the highest level unlocked, 1 at first
	private static int UnlockedLevel(){
		// Level 1 is unlocked from the start.
		return PlayerPrefs.GetInt("Unlocked Level", 1);
	}
	
	public static void UnlockLevel(int level){
		// Only raises the stored level. With 3 stored, UnlockLevel(2) does nothing. LevelGenerator
		// calls this with level + 1 after the last shelter.
		if (level > UnlockedLevel())
			PlayerPrefs.SetInt("Unlocked Level", level);
	}
	
	/// <summary>
	/// Each flag is a threshold on the one stored level, from 2 for this one up to 7 for the
	/// castle; level 1 has no flag.
	/// </summary>
	public static bool UnlockedGraveyard {
		get { return UnlockedLevel() >= 2; }
	}
	
	public static bool UnlockedForest {
		get { return UnlockedLevel() >= 3; }
	}
	
	public static bool UnlockedOasis {
		get { return UnlockedLevel() >= 4; }
	}
	
	public static bool UnlockedBridge {
		get { return UnlockedLevel() >= 5; }
	}
	
	public static bool UnlockedMountain {
		get { return UnlockedLevel() >= 6; }
	}
	
	public static bool UnlockedCastle {
		get { return UnlockedLevel() >= 7; }
	}
}
