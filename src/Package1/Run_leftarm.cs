namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	/// <summary>
	/// Left arm piece of the running figure.
	/// </summary>
	public class Run_leftarm : GComponent
	{
		public const string URL = "ui://8cgldi7yzz0004";

		public static Run_leftarm CreateInstance()
		{
			return (Run_leftarm)UIPackage.CreateObject("Package1","Run_leftarm");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
	}
}
