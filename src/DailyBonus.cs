using UnityEngine;

/// <summary>
/// Shows the daily bonus message when a daily-locked item is chosen.
/// </summary>
public class DailyBonus : MonoBehaviour {
	public GameObject message;

	static private DailyBonus instance;

	static public DailyBonus Instance {
		get {return instance;}
		set { instance=value; }
	}

	void Start(){
		instance=this;
	}

	public void showPlayDailyMessage(){
		message.SetActive(true);
	}
}
