/*
 * Writes the gap in metres to the next shelter on a label, read from LevelGenerator.Instance at
 * each SetSignText call.
 */
using UnityEngine;

public class NextShelterSign : MonoBehaviour {

	public GameObject signPrefab;
	public LevelGenerator cLG;
	public UILabel sUILabel;
	
	int shelterCount;
	string signText = string.Empty;
	float[] shelterDistances = new float[8];
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetSignText()
	{
		shelterCount = LevelGenerator.Instance.shelterCount;
		shelterDistances = LevelGenerator.Instance.shelterDistances;
		
		// One entry shows that value and none logs an error. Past the end, the last gap repeats:
		// distances {0, 120, 300} give 120 at count 0 and 180 at count 2.
		if (shelterDistances.Length == 1)
			signText = shelterDistances[0].ToString();
		else if(shelterDistances.Length == 0)
			Debug.LogError("***No shelterDistances in LevelGenerator : NextSheltersign***");
		else if (shelterCount + 1 >= shelterDistances.Length)
			signText = (shelterDistances[shelterDistances.Length-1] - shelterDistances[shelterDistances.Length-2]).ToString();
		else
			signText = (shelterDistances[shelterCount + 1] - shelterDistances[shelterCount]).ToString();
		
		sUILabel.text = signText + "m";
		sUILabel.MarkAsChanged();
	}
	
	public void ResetSign()
	{
		sUILabel.text = string.Empty;
		sUILabel.MarkAsChanged();
	}
}
