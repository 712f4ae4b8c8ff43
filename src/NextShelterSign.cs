using UnityEngine;

/// <summary>
/// Shows the gap in metres between the current shelter and the next one on an NGUI label.
/// </summary>
public class NextShelterSign : MonoBehaviour {

	public GameObject signPrefab;
	public LevelGenerator cLG;
	public UILabel sUILabel;
	
	int sC;
	string signText = string.Empty;
	float[] sD = new float[8];
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// With distances {0, 250, 600} and shelterCount 1, the gap is 600 - 250 = 350, shown as
	/// "350m". A count past the end repeats the last gap. A single entry is shown as it is.
	/// </summary>
	public void SetSignText()
	{
		sC = LevelGenerator.Instance.shelterCount;
		sD = LevelGenerator.Instance.shelterDistances;
		
		if (sD.Length == 1)
			signText = sD[0].ToString();
		else if(sD.Length == 0)
			Debug.LogError("***No shelterDistances in sD : NextSheltersign***");
		else if (sC + 1 >= sD.Length)
			signText = (sD[sD.Length-1] - sD[sD.Length-2]).ToString();
		else
			signText = (sD[sC + 1] - sD[sC]).ToString();
		
		sUILabel.text = signText + "m";
		// Needed so NGUI redraws the label after the text changes.
		sUILabel.MarkAsChanged();
	}
	
	public void ResetSign()
	{
		sUILabel.text = string.Empty;
		sUILabel.MarkAsChanged();
	}
}
