/// <summary>
/// Popup that shows an area's diamond cost and keeps the area and cost from the last Show, so that
/// ConfirmToUnlock passes them to PopUpWindow, which charges and unlocks; No only closes it.
/// </summary>
public class AreaUnlock : MenuPage {
	
	public UILabel CostNum;
	private int lastclickedarea;
	private int lastcaleddiamond;
	
	public void Show(int clickedarea, int desiredDiamond)
	{
		gameObject.SetActiveRecursively(true);
		
		CostNum.text=desiredDiamond.ToString();
		lastclickedarea=clickedarea;
		lastcaleddiamond=desiredDiamond;
	}
	public void ConfirmToUnlock()
	{
		PopUpWindow.instance.ConfirmToUnlock(lastclickedarea,lastcaleddiamond);
	}
	public void No()
	{
		PopUpWindow.instance.CloseUnlockArea();
	}
}
