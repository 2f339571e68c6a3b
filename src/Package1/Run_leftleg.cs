namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	/// <summary>
	/// Left leg piece of the running figure.
	/// </summary>
	public class Run_leftleg : GComponent
	{
		public const string URL = "ui://8cgldi7yzz0006";

		public static Run_leftleg CreateInstance()
		{
			return (Run_leftleg)UIPackage.CreateObject("Package1","Run_leftleg");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
	}
}
