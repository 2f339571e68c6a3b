/*
 * Binds button "BtnCloudDown" as a GButton subclass, exposing its child text field "Txt01Down" so
 * that callers can change the label.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class BtnCloudDown : GButton
	{
		public GTextField mTxt01Down;
		public const string URL = "ui://8cgldi7ygl3oeg";

		public static BtnCloudDown CreateInstance()
		{
			return (BtnCloudDown)UIPackage.CreateObject("Package1", "BtnCloudDown");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mTxt01Down = (GTextField)GetChild("Txt01Down");
		}
	}
}
