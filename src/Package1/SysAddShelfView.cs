namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	/// <summary>
	/// Panel offering the share, account and pay entries, which SysAddShelfControl adds to ListSys by URL.
	/// </summary>
	public class SysAddShelfView : GComponent
	{
		public GButton mBtnCloseMask;
		public GList mListSys;
		public GButton mBtnRestore;
		public GTextField mTxtNotice;
		public const string URL = "ui://8cgldi7yzz0002";

		public static SysAddShelfView CreateInstance()
		{
			return (SysAddShelfView)UIPackage.CreateObject("Package1","SysAddShelfView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mBtnCloseMask = (GButton)GetChild("BtnCloseMask");
			mListSys = (GList)GetChild("ListSys");
			mBtnRestore = (GButton)GetChild("BtnRestore");
			mTxtNotice = (GTextField)GetChild("TxtNotice");
		}
	}
}
