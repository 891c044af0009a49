using UnityEngine;
using System.Collections.Generic;

public class EndlessModeAnimation : MonoBehaviour 
{
	//Array of gate labels in specific order
	public GameObject[] gates;
	//Reference to the textmesh of each gate
	private List<TextMesh> gateLabels;
	private float elapsedTime = 0;
	private int lastNum = -1;

	// Use this for initialization
	void Start () 
	{
		gateLabels = new List<TextMesh>();
		foreach(GameObject gate in gates)
		{
			gateLabels.Add(gate.GetComponentInChildren<TextMesh>());
		}
	}
	
	/// Update is called once per frame
	void Update () 
	{
		// Every 0.3 seconds relabels a gate that differs from the last one changed. With a single
		// gate the loop below never ends.
		if(elapsedTime > 0.3f)
		{
			int rand = lastNum;
			//Make sure we get new rand
			while(rand == lastNum)
			{
				rand = Random.Range(0, gates.Length);
			}
			//Set new last num
			lastNum = rand;
			//Get text of random gate
			TextMesh label = gateLabels[rand];
			string oldLabel = label.text;
			//Make sure we switch to new label only
			while(oldLabel.Equals(label.text))
			{
				int labelNum = Random.Range(0, 3);
				//Adjust label of chosen gate
				if(labelNum == 0)
				{
					label.text = "OR";
				}
				else if(labelNum == 1)
				{
					label.text = "XOR";
				}
				else if(labelNum == 2)
				{
					label.text = "AND";
				}
			}
			elapsedTime = 0;
		}
		elapsedTime += Time.deltaTime;
	}
}
