/*
 * Button wrapper for the BtnSysShare resource that caches its three text fields after
 * construction, so callers can set them directly.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class BtnSysShare : GButton
	{
		public GTextField mTxtTitleShare;
		public GTextField mTxtShareInfo;
		public GTextField mTxtShareNum;
		public const string URL = "ui://8cgldi7you0k9y";

		public static BtnSysShare CreateInstance()
		{
			return (BtnSysShare)UIPackage.CreateObject("Package1","BtnSysShare");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Each cast throws if the named child exists but is not a text field.
			mTxtTitleShare = (GTextField)GetChild("TxtTitleShare");
			mTxtShareInfo = (GTextField)GetChild("TxtShareInfo");
			mTxtShareNum = (GTextField)GetChild("TxtShareNum");
		}
	}
}
