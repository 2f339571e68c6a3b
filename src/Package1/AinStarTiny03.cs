/*
 * Wraps component "AinStarTiny03"; mt0 receives the transition named t0 after base construction,
 * and no child objects are bound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AinStarTiny03 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ys99e7g";

		public static AinStarTiny03 CreateInstance()
		{
			return (AinStarTiny03)UIPackage.CreateObject("Package1", "AinStarTiny03");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
