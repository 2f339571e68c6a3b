/*
 * Binds a FairyGUI component to typed fields. CreateInstance asks UIPackage to build the item
 * "AccountForgetPWView" from package "Package1". Construction then runs ConstructFromXML, which
 * looks up each child and controller by name and stores it in a field. Callers should use the
 * fields only after construction has finished. Each name must match the layout exactly, and a
 * child of a different type makes its explicit cast throw.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AccountForgetPWView : GComponent
	{
		public Controller mCtrlWarning;
		public GGraph mImgBg;
		public GButton mBtnCloseMask;
		public GGraph mImgAccountMaskBg;
		public GImage mImgAccountBg;
		public GTextField mTxtWarning;
		public GTextField mTxtStep01;
		public GImage mImgIDBG;
		public GTextInput mTxtInputID;
		public GTextField mTxtStep02;
		public GImage mImgSecurityCodeBG;
		public GTextInput mTxtInputCode;
		public GButton mBtnGetCode;
		public GTextField mTxtGetCode;
		public GTextField mTxtCountDown;
		public GTextField mTxtStep03;
		public GImage mImgPWBG;
		public GTextInput mTxtInputPW;
		public GGroup mGroupNotLogin;
		public GButton mBtnok;
		public GTextField mTxtok;
		public GImage mImgClose;
		public const string URL = "ui://8cgldi7yq1zhc0";

		public static AccountForgetPWView CreateInstance()
		{
			// The cast succeeds only when this class has been bound as the extension type for the
			// item before creation; otherwise the cast throws.
			return (AccountForgetPWView)UIPackage.CreateObject("Package1", "AccountForgetPWView");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Base construction must run first so that the children and controllers exist before
			// they are looked up by name.
			base.ConstructFromXML(xml);

			mCtrlWarning = GetController("CtrlWarning");
			mImgBg = (GGraph)GetChild("ImgBg");
			mBtnCloseMask = (GButton)GetChild("BtnCloseMask");
			mImgAccountMaskBg = (GGraph)GetChild("ImgAccountMaskBg");
			mImgAccountBg = (GImage)GetChild("ImgAccountBg");
			mTxtWarning = (GTextField)GetChild("TxtWarning");
			mTxtStep01 = (GTextField)GetChild("TxtStep01");
			mImgIDBG = (GImage)GetChild("ImgIDBG");
			mTxtInputID = (GTextInput)GetChild("TxtInputID");
			mTxtStep02 = (GTextField)GetChild("TxtStep02");
			mImgSecurityCodeBG = (GImage)GetChild("ImgSecurityCodeBG");
			mTxtInputCode = (GTextInput)GetChild("TxtInputCode");
			mBtnGetCode = (GButton)GetChild("BtnGetCode");
			mTxtGetCode = (GTextField)GetChild("TxtGetCode");
			mTxtCountDown = (GTextField)GetChild("TxtCountDown");
			mTxtStep03 = (GTextField)GetChild("TxtStep03");
			mImgPWBG = (GImage)GetChild("ImgPWBG");
			mTxtInputPW = (GTextInput)GetChild("TxtInputPW");
			mGroupNotLogin = (GGroup)GetChild("GroupNotLogin");
			mBtnok = (GButton)GetChild("Btnok");
			mTxtok = (GTextField)GetChild("Txtok");
			mImgClose = (GImage)GetChild("ImgClose");
		}
	}
}
