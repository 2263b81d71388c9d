using UnityEngine;

/// <summary>
/// Clicking opens the share box for the reward set on rewardID.
/// </summary>
public class buttonOpenShare : MonoBehaviour {
	public int rewardID = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		Main.ShowShareBox( rewardID );
	}
}
