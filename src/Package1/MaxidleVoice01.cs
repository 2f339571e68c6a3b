/*
 * Binds a body-only figure component, with limb and body images and transition t0, after the base
 * class has built it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class MaxidleVoice01 : GComponent
	{
		public GImage mlegright;
		public GImage marmright;
		public GImage mImgbody;
		public GImage marmleft;
		public GImage mlegleft;
		public Transition mt0;
		public const string URL = "ui://8cgldi7ymth5cl";

		public static MaxidleVoice01 CreateInstance()
		{
			return (MaxidleVoice01)UIPackage.CreateObject("Package1", "MaxidleVoice01");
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
