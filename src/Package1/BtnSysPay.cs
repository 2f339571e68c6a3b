/*
 * Button wrapper for the BtnSysPay resource that caches its three text fields once FairyGUI builds
 * it.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class BtnSysPay : GButton
	{
		public GTextField mTxtTitlePay;
		public GTextField mTxtPayInfo;
		public GTextField mTxtPayNum;
		public const string URL = "ui://8cgldi7you0ka0";

		public static BtnSysPay CreateInstance()
		{
			// The cast throws InvalidCastException if the created object is not a BtnSysPay.
			return (BtnSysPay)UIPackage.CreateObject("Package1","BtnSysPay");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mTxtTitlePay = (GTextField)GetChild("TxtTitlePay");
			mTxtPayInfo = (GTextField)GetChild("TxtPayInfo");
			mTxtPayNum = (GTextField)GetChild("TxtPayNum");
		}
	}
}
