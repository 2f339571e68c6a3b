/*
 * Binds a component made of head parts: images, a nested eyes child, a nested Idle_ear child, a
 * group named head, and transition t0. All are cached after the base class builds the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class MaxVoiceHead01 : GComponent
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
		public const string URL = "ui://8cgldi7ymth5ci";

		public static MaxVoiceHead01 CreateInstance()
		{
			return (MaxVoiceHead01)UIPackage.CreateObject("Package1", "MaxVoiceHead01");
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
