using UnityEngine;

/// <summary>
/// A decoration item: its id, image and locks. lockMark and dailyLockMark are child objects of the
/// item that show its locks.
/// </summary>
public class Decoration : BaseItem {
	public string id;
	public bool isLocked;
	public bool isDailyLocked;
	public GameObject lockMark;
	public GameObject dailyLockMark;

	// Copies this item's data into the given one.
	public void makeClone(ref Decoration item){
		item.id=id;
		item.imageName=imageName;
		item.isLocked=isLocked;
		item.isDailyLocked=isDailyLocked;
	}

	// Shows a mark for each lock that applies.
	public void applyUIChanges(){
		lockMark.SetActive(isLocked);
		dailyLockMark.SetActive(isDailyLocked);
	}
}
