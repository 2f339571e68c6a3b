/*
 * Wraps component "AinStarTiny02", binding only its transition named t0 into mt0 once the base
 * component is constructed.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AinStarTiny02 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ys99e7f";

		public static AinStarTiny02 CreateInstance()
		{
			return (AinStarTiny02)UIPackage.CreateObject("Package1", "AinStarTiny02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
