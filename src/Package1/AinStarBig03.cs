/*
 * Wraps component "AinStarBig03"; the only bound member is the transition t0, stored in mt0 after
 * base construction runs.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AinStarBig03 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ys99e7e";

		public static AinStarBig03 CreateInstance()
		{
			return (AinStarBig03)UIPackage.CreateObject("Package1", "AinStarBig03");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
