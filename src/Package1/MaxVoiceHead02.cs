/*
 * Has the same fields and lookups as MaxVoiceHead01. It is created from the component
 * MaxVoiceHead02, so the two can differ in the package but not in code.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class MaxVoiceHead02 : GComponent
	{
		public GImage mImgRightEar;
		public GImage mImgHead;
		public eyes mAniEyes;
		public Idle_ear mAniLeftEar;
		public GImage mImgS;
		public GImage mImgM;
		public GImage mImgL;
		public GGroup mhead;
		public Transition mt0;
		public const string URL = "ui://8cgldi7ymth5cm";

		public static MaxVoiceHead02 CreateInstance()
		{
			return (MaxVoiceHead02)UIPackage.CreateObject("Package1", "MaxVoiceHead02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mImgRightEar = (GImage)GetChild("ImgRightEar");
			mImgHead = (GImage)GetChild("ImgHead");
			// The eyes and Idle_ear casts only succeed when both classes are registered for their
			// components before this one is created.
			mAniEyes = (eyes)GetChild("AniEyes");
			mAniLeftEar = (Idle_ear)GetChild("AniLeftEar");
			mImgS = (GImage)GetChild("ImgS");
			mImgM = (GImage)GetChild("ImgM");
			mImgL = (GImage)GetChild("ImgL");
			mhead = (GGroup)GetChild("head");
			mt0 = GetTransition("t0");
		}
	}
}
