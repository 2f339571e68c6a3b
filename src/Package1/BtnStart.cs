/*
 * Binds button "BtnStart" and exposes its child "Ani01" as an untyped GComponent, so callers reach
 * it only through base APIs.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class BtnStart : GButton
	{
		public GComponent mAni01;
		public const string URL = "ui://8cgldi7ygz1n4n";

		public static BtnStart CreateInstance()
		{
			return (BtnStart)UIPackage.CreateObject("Package1", "BtnStart");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mAni01 = (GComponent)GetChild("Ani01");
		}
	}
}
