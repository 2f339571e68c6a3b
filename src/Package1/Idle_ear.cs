/*
 * Wraps the Idle_ear resource and keeps its transition t0 in mt0, which is set once the base
 * construction has run.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class Idle_ear : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ypunzf";

		public static Idle_ear CreateInstance()
		{
			return (Idle_ear)UIPackage.CreateObject("Package1","Idle_ear");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
