/*
 * Has the same fields and lookups as MaxidleVoice01, but is created from the component
 * MaxidleVoice02.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class MaxidleVoice02 : GComponent
	{
		public GImage mlegright;
		public GImage marmright;
		public GImage mImgbody;
		public GImage marmleft;
		public GImage mlegleft;
		public Transition mt0;
		public const string URL = "ui://8cgldi7ymth5cn";

		public static MaxidleVoice02 CreateInstance()
		{
			return (MaxidleVoice02)UIPackage.CreateObject("Package1", "MaxidleVoice02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mlegright = (GImage)GetChild("legright");
			marmright = (GImage)GetChild("armright");
			// The child is named Imgbody here, whereas Maxidle uses imgbody. Name lookups compare
			// strings exactly.
			mImgbody = (GImage)GetChild("Imgbody");
			marmleft = (GImage)GetChild("armleft");
			mlegleft = (GImage)GetChild("legleft");
			mt0 = GetTransition("t0");
		}
	}
}
