/*
 * Binds button "BtnBook", a GButton subclass, and exposes its controller "CtrlColor" as mCtrlColor
 * after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class BtnBook : GButton
	{
		public Controller mCtrlColor;
		public const string URL = "ui://8cgldi7yuliw3j";

		public static BtnBook CreateInstance()
		{
			return (BtnBook)UIPackage.CreateObject("Package1", "BtnBook");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mCtrlColor = GetController("CtrlColor");
		}
	}
}
