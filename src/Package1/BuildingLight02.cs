/*
 * Wraps the BuildingLight02 resource and exposes its transition t0 as mt0, which is set only once
 * the base construction has run.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class BuildingLight02 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ym995bn";

		public static BuildingLight02 CreateInstance()
		{
			return (BuildingLight02)UIPackage.CreateObject("Package1","BuildingLight02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
