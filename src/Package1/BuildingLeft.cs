/*
 * Component wrapper for the BuildingLeft resource whose only cached member is transition t0, which
 * is available to play or stop after construction.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class BuildingLeft : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yma2mco";

		public static BuildingLeft CreateInstance()
		{
			return (BuildingLeft)UIPackage.CreateObject("Package1","BuildingLeft");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
