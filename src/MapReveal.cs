/*
 * Shows or hides groups of map objects according to six unlock flags read from SaveManager.
 * RevealMap does all the work: it checks each flag in turn and sets that flag's whole group active
 * when the flag is false and inactive when it is true. Nothing is cached, so RevealMap must be
 * called again after a flag changes for the map to follow. The public fields are set in the Unity
 * inspector, and each one RevealMap touches must be assigned there.
 */
using UnityEngine;

public class MapReveal : MonoBehaviour {

	/// <summary>
	/// Each lockLevelN and slockLevelN pair follows one flag, from level 2 under UnlockedGraveyard
	/// up to level 7 under UnlockedCastle.
	/// </summary>
	public GameObject lockLevel2;
	public GameObject lockLevel3;
	public GameObject lockLevel4;
	public GameObject lockLevel5;
	public GameObject lockLevel6;
	public GameObject lockLevel7;
	
	public GameObject slockLevel2;
	public GameObject slockLevel3;
	public GameObject slockLevel4;
	public GameObject slockLevel5;
	public GameObject slockLevel6;
	public GameObject slockLevel7;
	
	public GameObject lockCliff1;
	public GameObject slockCliff1;
	
	public GameObject lockCliff2;
	public GameObject slockCliff2;
	
	/// <summary>
	/// The infinite objects are toggled one index behind the lock objects, so infiniteLevel1 goes
	/// with the level 2 locks under UnlockedGraveyard and has no s-prefixed partner.
	/// </summary>
	public GameObject infiniteLevel1;
	public GameObject infiniteLevel2;
	public GameObject infiniteLevel3;
	public GameObject infiniteLevel4;
	public GameObject infiniteLevel5;
	public GameObject infiniteLevel6;
	public GameObject infiniteLevel7;
	
	public GameObject sinfiniteLevel2;
	public GameObject sinfiniteLevel3;
	public GameObject sinfiniteLevel4;
	public GameObject sinfiniteLevel5;
	public GameObject sinfiniteLevel6;
	public GameObject sinfiniteLevel7;
	
	void Update () {
	
	}
	
	/// <summary>
	/// Each block is independent, so any mix of flags works; for example, UnlockedGraveyard true
	/// and UnlockedForest false hides the level 2 and cliff 1 objects while showing the level 3
	/// locks, infiniteLevel2 and sinfiniteLevel2.
	/// </summary>
	public void RevealMap(){
		if(SaveManager.UnlockedGraveyard == false){
			lockLevel2.gameObject.SetActive(true);
			slockLevel2.gameObject.SetActive(true);
			infiniteLevel1.gameObject.SetActive(true);
			lockCliff1.gameObject.SetActive(true);
			slockCliff1.gameObject.SetActive(true);
		}
		else{
			lockLevel2.gameObject.SetActive(false);
			slockLevel2.gameObject.SetActive(false);
			infiniteLevel1.gameObject.SetActive(false);
			lockCliff1.gameObject.SetActive(false);
			slockCliff1.gameObject.SetActive(false);
		}
		if(SaveManager.UnlockedForest == false){
			lockLevel3.gameObject.SetActive(true);
			slockLevel3.gameObject.SetActive(true);
			sinfiniteLevel2.gameObject.SetActive(true);
			infiniteLevel2.gameObject.SetActive(true);
		}
		else{
			lockLevel3.gameObject.SetActive(false);
			slockLevel3.gameObject.SetActive(false);
			infiniteLevel2.gameObject.SetActive(false);
			sinfiniteLevel2.gameObject.SetActive(false);
		}
		// This flag also drives the second cliff pair, so its group has six objects, against five
		// for the graveyard group and four for each of the others.
		if(SaveManager.UnlockedOasis == false){
			lockLevel4.gameObject.SetActive(true);
			slockLevel4.gameObject.SetActive(true);	
			infiniteLevel3.gameObject.SetActive(true);
			sinfiniteLevel3.gameObject.SetActive(true);
			lockCliff2.gameObject.SetActive(true);
			slockCliff2.gameObject.SetActive(true);
		}
		else{
			lockLevel4.gameObject.SetActive(false);
			slockLevel4.gameObject.SetActive(false);	
			infiniteLevel3.gameObject.SetActive(false);
			sinfiniteLevel3.gameObject.SetActive(false);
			lockCliff2.gameObject.SetActive(false);
			slockCliff2.gameObject.SetActive(false);
		}
		if(SaveManager.UnlockedBridge == false){
			lockLevel5.gameObject.SetActive(true);
			slockLevel5.gameObject.SetActive(true);	
			infiniteLevel4.gameObject.SetActive(true);
			sinfiniteLevel4.gameObject.SetActive(true);
		}
		else{
			lockLevel5.gameObject.SetActive(false);
			slockLevel5.gameObject.SetActive(false);	
			infiniteLevel4.gameObject.SetActive(false);
			sinfiniteLevel4.gameObject.SetActive(false);
		}
		if(SaveManager.UnlockedMountain == false){
			lockLevel6.gameObject.SetActive(true);
			slockLevel6.gameObject.SetActive(true);	
			infiniteLevel5.gameObject.SetActive(true);
			sinfiniteLevel5.gameObject.SetActive(true);
		}
		else{
			lockLevel6.gameObject.SetActive(false);
			slockLevel6.gameObject.SetActive(false);	
			infiniteLevel5.gameObject.SetActive(false);
			sinfiniteLevel5.gameObject.SetActive(false);
		}
		if(SaveManager.UnlockedCastle == false){
			lockLevel7.gameObject.SetActive(true);
			slockLevel7.gameObject.SetActive(true);	
			infiniteLevel6.gameObject.SetActive(true);
			sinfiniteLevel6.gameObject.SetActive(true);
		}
		else{
			lockLevel7.gameObject.SetActive(false);
			slockLevel7.gameObject.SetActive(false);	
			infiniteLevel6.gameObject.SetActive(false);
			sinfiniteLevel6.gameObject.SetActive(false);
		}
	}
}
