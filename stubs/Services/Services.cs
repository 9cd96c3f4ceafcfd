// Stand-ins for the outside services: analytics, ads and in-app billing. Each prints what it is asked,
// and billing answers unpaid, so nothing is unlocked.
using UnityEngine;

public static class UniversalAnalytics {
	public static void LogScreenView(string screen) {
		Debug.Log("analytics: screen " + screen);
	}

	public static void LogEvent(string category, string action, string label, int value) {
		Debug.Log("analytics: event " + category + "/" + action + "/" + label + "/" + value);
	}
}

public enum eGameStates { MAINMENU, GAMEOVER }

public static class AdsManager {
	public static void setStateChange(eGameStates state) {
		Debug.Log("ads: " + state);
	}
}

public class InAppPurchases {
	static readonly InAppPurchases instance = new InAppPurchases();
	public static InAppPurchases Instance { get { return instance; } }

	public void purchaseAllItems() { Unpaid("all items"); }
	public void purchaseBlushOnItems() { Unpaid("blush items"); }
	public void purchaseFruitsItems() { Unpaid("fruit items"); }
	public void purchaseEyeshadowItems() { Unpaid("eye shadow items"); }
	public void purchaseHairItems() { Unpaid("hair items"); }
	public void purchaseLipstickItems() { Unpaid("lipstick items"); }

	void Unpaid(string what) {
		Debug.Log("billing: " + what + " unpaid");
	}
}
