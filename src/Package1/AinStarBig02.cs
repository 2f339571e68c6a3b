/*
 * Wraps component "AinStarBig02" and exposes its transition named t0 as mt0; the transition is
 * fetched after base construction completes.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AinStarBig02 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ys99e7d";

		public static AinStarBig02 CreateInstance()
		{
			return (AinStarBig02)UIPackage.CreateObject("Package1", "AinStarBig02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
