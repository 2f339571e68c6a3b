/*
 * Button wrapper for the BtnSysAccount resource. Once FairyGUI builds it, it caches one controller
 * and six text fields as public members, so callers can switch its state and set its texts without
 * looking children up by name.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class BtnSysAccount : GButton
	{
		public Controller mCtrlAccount;
		public GTextField mTxtTitleAccount;
		public GTextField mTxtAccountInfo;
		public GTextField mTxtAccount;
		public GTextField mTxtWelcom;
		public GTextField mTxtNOtLoginAccountInfo;
		public GTextField mTxtNotLoginAccountNum;
		public const string URL = "ui://8cgldi7you0k9z";

		public static BtnSysAccount CreateInstance()
		{
			return (BtnSysAccount)UIPackage.CreateObject("Package1","BtnSysAccount");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Children and controllers exist only after the base call, so the lookups must come
			// after it. Until then each field is null.
			base.ConstructFromXML(xml);
			
			mCtrlAccount = GetController("CtrlAccount");
			mTxtTitleAccount = (GTextField)GetChild("TxtTitleAccount");
			mTxtAccountInfo = (GTextField)GetChild("TxtAccountInfo");
			mTxtAccount = (GTextField)GetChild("TxtAccount");
			mTxtWelcom = (GTextField)GetChild("TxtWelcom");
			mTxtNOtLoginAccountInfo = (GTextField)GetChild("TxtNOtLoginAccountInfo");
			mTxtNotLoginAccountNum = (GTextField)GetChild("TxtNotLoginAccountNum");
		}
	}
}
