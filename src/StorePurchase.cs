/*
 * Handles the store buttons. Each buy method picks a product by the clicked object's name, checks
 * the price or charges diamonds, then writes the new counts to PlayerData, refreshes the displays
 * and saves. An unknown name falls through to default, and the values read at the start are
 * written back unchanged. Diamond purchases go through Platform.callBilling, and diamonds are
 * credited only when it returns false.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePurchase : MonoBehaviour
{
	void Start ()
	{
		// Refreshes the player data display when the store starts, if that display exists.
		if (PlayerDataDisplay.instance != null)
			PlayerDataDisplay.instance.Display ();
	}

	//Function the button call
	public void BuyLifePack (GameObject obj)
	{
		// Works on local copies and writes both back after the switch. A failed price check
		// therefore still rewrites the unchanged values and saves.
		int NowAddFive = PlayerData.PlayerAddFive;
		int NowDiamond = PlayerData.PlayerDiamond;
		switch (obj.name) {
		case "AddFive1":
				// Prices: 25 for 5, 50 for 10, 80 for 20 and 300 for 100. With fewer diamonds than
				// the price, a popup asks for that amount and nothing changes. For example, 60
				// diamonds spent on AddFive2 leave 10 diamonds and add 10.
				if (NowDiamond < 25) {
						PopUpWindow.instance.PopNeedMoreDiamond (25);
				} else {
						Platform.flurryEvent_ItemBought (1);
						NowDiamond -= 25;
						NowAddFive += 5;
				}
			break;
		case "AddFive2":
				if (NowDiamond < 50) {
						PopUpWindow.instance.PopNeedMoreDiamond (50);
				} else {
						Platform.flurryEvent_ItemBought (2);
						NowDiamond -= 50;
						NowAddFive += 10;
				}
			break;
		case "AddFive3":
				if (NowDiamond < 80) {
						PopUpWindow.instance.PopNeedMoreDiamond (80);
				} else {
						Platform.flurryEvent_ItemBought (3);
						NowDiamond -= 80;
						NowAddFive += 20;
				}
			break;
		case "AddFive4":
				if (NowDiamond < 300) {
						PopUpWindow.instance.PopNeedMoreDiamond (300);
				} else {
						Platform.flurryEvent_ItemBought (4);
						NowDiamond -= 300;
						NowAddFive += 100;
				}
			break;
		default:
			break;
		}
		// Stores the new add-five count before the diamonds; SaveData at the end persists both.
		PlayerData.Level_SetAddFive (NowAddFive);
		PlayerData.SetDiamond (NowDiamond);
		PlayerDataDisplay.instance.AddFiveDisplay (NowAddFive);
		PlayerDataDisplay.instance.DiamondDisplay (NowDiamond);
		MainMenuPageSwitch.instance.sm.DiamondDisplay ();
		PlayerData.SaveData ();
	}

	public void BuyFreeCard (GameObject obj)
	{
		int NowCard = PlayerData.PlayerCard;
		int NowDiamond = PlayerData.PlayerDiamond;
		switch (obj.name) {
		case "Card1":
			// Card prices: 100 for 5, 450 for 25 and 800 for 50. For example, 500 diamonds spent
			// on Card2 leave 50 and add 25 cards.
			if (NowDiamond < 100) {
				PopUpWindow.instance.PopNeedMoreDiamond (100);
			} else {
				Platform.flurryEvent_ItemBought (5);
				NowDiamond -= 100;
				NowCard += 5;
			}
			break;
		case "Card2":
			if (NowDiamond < 450) {
				PopUpWindow.instance.PopNeedMoreDiamond (450);
			} else {
				Platform.flurryEvent_ItemBought (6);
				NowDiamond -= 450;
				NowCard += 25;
			}
			break;
		case "Card3":
			if (NowDiamond < 800) {
				PopUpWindow.instance.PopNeedMoreDiamond (800);
			} else {
				Platform.flurryEvent_ItemBought (7);
				NowDiamond -= 800;
				NowCard += 50;
			}
			break;
		default:
			break;
		}
		PlayerData.Level_SetCards (NowCard);
		PlayerData.SetDiamond (NowDiamond);
		PlayerDataDisplay.instance.CardDisplay (NowCard);
		PlayerDataDisplay.instance.DiamondDisplay (NowDiamond);
		MainMenuPageSwitch.instance.sm.DiamondDisplay ();
		PlayerData.SaveData ();
	}

	public void BuyDiamond (GameObject obj)
	{
		int NowDiamond = PlayerData.PlayerDiamond;
		switch (obj.name) {
		case "ADiamond1":
			// Billing indexes 0 to 5 match ADiamond1 to ADiamond6. The coin sound and the credit
			// of 50, 130, 300, 650, 1700 or 3500 diamonds come only when callBilling returns
			// false.
			if (Platform.callBilling (0) == false) {
					AudioController.instance.play (AudioType.Coin);
					NowDiamond += 50;
			}
			break;
		case "ADiamond2":
				if (Platform.callBilling (1) == false) {
						AudioController.instance.play (AudioType.Coin);
						NowDiamond += 130;
				}
			break;
		case "ADiamond3":
				if (Platform.callBilling (2) == false) {
						AudioController.instance.play (AudioType.Coin);
						NowDiamond += 300;
				}
			break;
		case "ADiamond4":
				if (Platform.callBilling (3) == false) {
						AudioController.instance.play (AudioType.Coin);
						NowDiamond += 650;
				}
			break;
		case "ADiamond5":
				if (Platform.callBilling (4) == false) {
						AudioController.instance.play (AudioType.Coin);
						NowDiamond += 1700;
				}
			break;
		case "ADiamond6":
				if (Platform.callBilling (5) == false) {
						AudioController.instance.play (AudioType.Coin);
						NowDiamond += 3500;
				}
			break;
		default:
			break;
		}
		PlayerData.SetDiamond (NowDiamond);
		PlayerDataDisplay.instance.DiamondDisplay (NowDiamond);
		MainMenuPageSwitch.instance.sm.DiamondDisplay ();
		PlayerData.SaveData ();
	}

	public void BuyCloth (GameObject obj)
	{
		int NowDiamond = PlayerData.PlayerDiamond;
		switch (obj.name) {
		// The default cloth costs nothing and is always selectable.
		case "Cloth0":
			PlayerData.SetBallCloth (0);
			MainMenuPageSwitch.instance.sm.SetNowCloth(0);
			break;
		case "Cloth1":
				// An avail entry of 1 marks a cloth as owned, and owned cloths just switch.
				// Unowned cloths cost 70, 70, 90 or 100 diamonds for cloths 1 to 4. On purchase
				// they are marked owned and selected.
				if (MainMenuPageSwitch.instance.sm.avail [1] != 1) {
						if (NowDiamond < 70) {
								PopUpWindow.instance.PopNeedMoreDiamond (70);
						} else {
								Platform.flurryEvent_ClothBought (1);
								NowDiamond -= 70;
								PlayerData.SetDiamond (NowDiamond);
								MainMenuPageSwitch.instance.sm.avail [1] = 1;
								PlayerData.SetBallCloth (1);
								MainMenuPageSwitch.instance.sm.SetNowCloth (1);
						}
				} else {	//已购买切换
						PlayerData.SetBallCloth (1);
						MainMenuPageSwitch.instance.sm.SetNowCloth (1);
				}
			break;
		case "Cloth2":
				if (MainMenuPageSwitch.instance.sm.avail [2] != 1) {
						if (NowDiamond < 70) {
								PopUpWindow.instance.PopNeedMoreDiamond (70);
						} else {
								Platform.flurryEvent_ClothBought (2);
								NowDiamond -= 70;
								PlayerData.SetDiamond (NowDiamond);
								MainMenuPageSwitch.instance.sm.avail [2] = 1;
								PlayerData.SetBallCloth (2);
								MainMenuPageSwitch.instance.sm.SetNowCloth (2);
						}
				} else {
						MainMenuPageSwitch.instance.sm.SetNowCloth (2);
						PlayerData.SetBallCloth (2);
				}
			break;
		case "Cloth3":
				if (MainMenuPageSwitch.instance.sm.avail [3] != 1) {
						if (NowDiamond < 90) {
								PopUpWindow.instance.PopNeedMoreDiamond (90);
						} else {
								Platform.flurryEvent_ClothBought (3);
								NowDiamond -= 90;
								PlayerData.SetDiamond (NowDiamond);
								MainMenuPageSwitch.instance.sm.avail [3] = 1;
								PlayerData.SetBallCloth (3);
								MainMenuPageSwitch.instance.sm.SetNowCloth (3);
						}
				} else {
						MainMenuPageSwitch.instance.sm.SetNowCloth (3);
						PlayerData.SetBallCloth (3);
				}
			break;
		case "Cloth4":
				if (MainMenuPageSwitch.instance.sm.avail [4] != 1) {
						if (NowDiamond < 100) {
								PopUpWindow.instance.PopNeedMoreDiamond (100);
						} else {
								Platform.flurryEvent_ClothBought (4);
								NowDiamond -= 100;
								PlayerData.SetDiamond (NowDiamond);
								MainMenuPageSwitch.instance.sm.avail [4] = 1;
								PlayerData.SetBallCloth (4);
								MainMenuPageSwitch.instance.sm.SetNowCloth (4);
						}
				} else {
						PlayerData.SetBallCloth (4);
						MainMenuPageSwitch.instance.sm.SetNowCloth (4);
				}
			break;
		default:
			break;
		}
		// Rebuilds the button states, then joins the avail entries into one string saved as the
		// owned-cloth record. For example, avail {1,1,0,0,1} is saved as "11001".
		MainMenuPageSwitch.instance.sm.ClothButtonStateInitial ();
		string availString = "";
		for (int i = 0; i < MainMenuPageSwitch.instance.sm.avail.Length; i++) {
			availString += MainMenuPageSwitch.instance.sm.avail [i].ToString ();
		}
		PlayerData.SetAvailableCloth (availString);
		PlayerData.SetDiamond (NowDiamond);
		PlayerDataDisplay.instance.DiamondDisplay (NowDiamond);
		MainMenuPageSwitch.instance.sm.DiamondDisplay ();
		PlayerData.SaveData ();
	}

	public void ShowAds() {
		MainMenuPageSwitch.instance.ShowAds();
	}
	private static Dictionary<string, int> cloth;
	private static Dictionary<string, int> card;
	private static Dictionary<string, int> lifepack;
	private static Dictionary<string, int> diamond;
}
