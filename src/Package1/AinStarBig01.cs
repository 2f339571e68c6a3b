/*
 * Wraps component "AinStarBig01", which has no bound children, and exposes only its transition t0
 * as mt0 for callers to play.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AinStarBig01 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yk4sw5f";

		public static AinStarBig01 CreateInstance()
		{
			return (AinStarBig01)UIPackage.CreateObject("Package1", "AinStarBig01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
