/*
 * Binds button "BtnCloudDown03", a GButton subclass, exposing its child text field "Txt01Down"
 * once base construction has run.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class BtnCloudDown03 : GButton
	{
		public GTextField mTxt01Down;
		public const string URL = "ui://8cgldi7ymemnf1";

		public static BtnCloudDown03 CreateInstance()
		{
			return (BtnCloudDown03)UIPackage.CreateObject("Package1", "BtnCloudDown03");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mTxt01Down = (GTextField)GetChild("Txt01Down");
		}
	}
}
