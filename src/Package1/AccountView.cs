/*
 * Binds a FairyGUI component to typed fields. CreateInstance builds "AccountView" from package
 * "Package1" through UIPackage, and ConstructFromXML then fetches two controllers and every named
 * child into fields. The fields are usable only after construction, and a child whose type differs
 * from its field makes the explicit cast throw.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AccountView : GComponent
	{
		public Controller mCtrlLoginStatus;
		public Controller mCtrlWarning;
		public GGraph mImgBg;
		public GButton mBtnCloseMask;
		public GGraph mImgAccountMaskBg;
		public GImage mImgAccountBg;
		public GImage mImgIDBG;
		public GTextInput mTxtInputID;
		public GImage mImgPWBG;
		public GTextInput mTxtInputPW;
		public GButton mBtnLogin;
		public GTextField mTxtLoginBtn;
		public GButton mBtnForget;
		public GTextField mTxtForget;
		public GTextField mTxtWarning;
		public GGroup mGroupNotLogin;
		public GTextField mTxtAlreadyLoginID;
		public GButton mBtnLogout;
		public GTextField mTxtLogout;
		public GGroup mGroupAlreadyLogin;
		public GImage mImgClose;
		public const string URL = "ui://8cgldi7ykqmva8";

		/// <summary>
		/// Returns null-free only if this class is registered as the item's extension; otherwise
		/// the cast throws.
		/// </summary>
		public static AccountView CreateInstance()
		{
			return (AccountView)UIPackage.CreateObject("Package1", "AccountView");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Runs first so that the children and controllers already exist when they are looked
			// up below.
			base.ConstructFromXML(xml);

			// Controllers are fetched with GetController and children with GetChild, and both
			// lookups go by exact name.
			mCtrlLoginStatus = GetController("CtrlLoginStatus");
			mCtrlWarning = GetController("CtrlWarning");
			mImgBg = (GGraph)GetChild("ImgBg");
			mBtnCloseMask = (GButton)GetChild("BtnCloseMask");
			mImgAccountMaskBg = (GGraph)GetChild("ImgAccountMaskBg");
			mImgAccountBg = (GImage)GetChild("ImgAccountBg");
			mImgIDBG = (GImage)GetChild("ImgIDBG");
			mTxtInputID = (GTextInput)GetChild("TxtInputID");
			mImgPWBG = (GImage)GetChild("ImgPWBG");
			mTxtInputPW = (GTextInput)GetChild("TxtInputPW");
			mBtnLogin = (GButton)GetChild("BtnLogin");
			mTxtLoginBtn = (GTextField)GetChild("TxtLoginBtn");
			mBtnForget = (GButton)GetChild("BtnForget");
			mTxtForget = (GTextField)GetChild("TxtForget");
			mTxtWarning = (GTextField)GetChild("TxtWarning");
			mGroupNotLogin = (GGroup)GetChild("GroupNotLogin");
			mTxtAlreadyLoginID = (GTextField)GetChild("TxtAlreadyLoginID");
			mBtnLogout = (GButton)GetChild("BtnLogout");
			mTxtLogout = (GTextField)GetChild("TxtLogout");
			mGroupAlreadyLogin = (GGroup)GetChild("GroupAlreadyLogin");
			mImgClose = (GImage)GetChild("ImgClose");
		}
	}
}
