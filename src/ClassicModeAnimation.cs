using UnityEngine;

public class ClassicModeAnimation : MonoBehaviour 
{
	//Specific order of neuron sprite gameobjects
	public GameObject[] wires;
	private float elapsedTime = 0;
	private int wireNum = 0;
	private bool animationRunning = false;

	// Use this for initialization
	void Start () 
	{
	}
	
	/// Update is called once per frame
	void Update () 
	{
		if(animationRunning)
		{
			// Lights one wire every 1.5 seconds and turns off the one before it; after the last
			// wire, there is one pause with all wires off before the cycle restarts.
			if(elapsedTime > 1.5f)
			{
				if(wireNum != 0)
				{
					wires[wireNum - 1].SendMessage("setOff");
				}
				if(wireNum < wires.Length)
				{
					wires[wireNum].SendMessage("setOn");
					wireNum++;
				}
				//Restart loop
				else
				{
					wireNum = 0;
				}
				elapsedTime = 0;
			}
			elapsedTime += Time.deltaTime;
		}
	}

	void stopAnimation()
	{
		//Make sure all gates are off
		foreach(GameObject wire in wires)
		{
			wire.SendMessage("setOff");
		}
		animationRunning = false;
	}

	void startAnimation()
	{
		elapsedTime = 0;
		animationRunning = true;
		wireNum = 0;
	}
}
