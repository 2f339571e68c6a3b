/*
 * Screen wrapper for the CloudBookStoreView resource. After FairyGUI builds it, it caches the page
 * controller, background pieces, three buttons, two lists and an info text as public members for
 * the code that drives the screen.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class CloudBookStoreView : GComponent
	{
		public Controller mCtrlPage;
		public GImage mImgBG;
		public GGraph mImgTopBG;
		public GButton mBtnMyBooks;
		public GButton mBtnValteVio;
		public GButton mBtnClose;
		public GList mListViewBooks;
		public GList mListViewStore;
		public GTextField mTxtValtevioInfo;
		public const string URL = "ui://8cgldi7yawf8cc";

		public static CloudBookStoreView CreateInstance()
		{
			return (CloudBookStoreView)UIPackage.CreateObject("Package1","CloudBookStoreView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// CtrlPage is only looked up here. Switching its selected page is left to callers.
			mCtrlPage = GetController("CtrlPage");
			mImgBG = (GImage)GetChild("ImgBG");
			mImgTopBG = (GGraph)GetChild("ImgTopBG");
			mBtnMyBooks = (GButton)GetChild("BtnMyBooks");
			mBtnValteVio = (GButton)GetChild("BtnValteVio");
			mBtnClose = (GButton)GetChild("BtnClose");
			mListViewBooks = (GList)GetChild("ListViewBooks");
			mListViewStore = (GList)GetChild("ListViewStore");
			mTxtValtevioInfo = (GTextField)GetChild("TxtValtevioInfo");
		}
	}
}
