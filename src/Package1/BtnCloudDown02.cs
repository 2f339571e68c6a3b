/*
 * Binds button "BtnCloudDown02" as a GButton subclass and exposes its text field "Txt02Loading" as
 * mTxt02Loading after construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class BtnCloudDown02 : GButton
	{
		public GTextField mTxt02Loading;
		public const string URL = "ui://8cgldi7ymemnf0";

		public static BtnCloudDown02 CreateInstance()
		{
			return (BtnCloudDown02)UIPackage.CreateObject("Package1", "BtnCloudDown02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mTxt02Loading = (GTextField)GetChild("Txt02Loading");
		}
	}
}
