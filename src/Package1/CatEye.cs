/*
 * Wraps the CatEye resource and exposes transition t0 as mt0. The package must already be loaded
 * for CreateInstance to produce an object.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class CatEye : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yv8a660";

		public static CatEye CreateInstance()
		{
			return (CatEye)UIPackage.CreateObject("Package1","CatEye");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
