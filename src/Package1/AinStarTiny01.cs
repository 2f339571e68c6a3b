/*
 * Wraps component "AinStarTiny01" and exposes its transition t0 as mt0; this class binds no child
 * objects.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AinStarTiny01 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ycwqt6i";

		public static AinStarTiny01 CreateInstance()
		{
			return (AinStarTiny01)UIPackage.CreateObject("Package1", "AinStarTiny01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
