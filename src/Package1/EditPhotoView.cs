/*
 * Screen wrapper for the EditPhotoView resource. After FairyGUI builds it, it caches a voice
 * controller, picture and paging widgets, and voice-on and voice-off groups with a progress bar
 * and time text. It also caches photo, recording and navigation buttons and the FadeIn and FadeOut
 * transitions. Callers drive the screen through these fields; this class only resolves each child
 * by name, after the base construction so the children exist.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class EditPhotoView : GComponent
	{
		public Controller mCtrlVoice;
		public GGraph mImgBG;
		public GGraph mImgBottomBG;
		public GImage mImgPageTips;
		/// <summary>
		/// ImgSamplePic is resolved as a GLoader, so that child must be a loader, whose displayed
		/// content can be changed at run time.
		/// </summary>
		public GLoader mImgSamplePic;
		public GImage mImgMask;
		public GTextField mTxtPageNumber;
		public GButton mBtnPageNext;
		public GButton mBtnPagePrev;
		public GGroup mGroupPic;
		public GImage mImgVoiceOnBG;
		public GProgressBar mProgressVoice;
		public GTextField mTxtTime;
		public GButton mBtnPlayVoice;
		public GTextField mTxtPlayTips;
		public GGroup mGroupVoiceON;
		public GButton mBtnNoSound;
		public GTextField mTxtTips;
		public GGroup mGroupVoiceOff;
		public GButton mBtnAddVoice;
		public GTextField mTxtAddVoice;
		public GButton mBtnTakePhoto;
		public GTextField mTxtTakePhoto;
		public GButton mBtnok;
		public GButton mBtnRecordingBack;
		public GButton mBtnRecordingOK;
		public GButton mBtnBack;
		public GButton mBtnHome;
		public Transition mFadeOut;
		public Transition mFadeIn;
		public const string URL = "ui://8cgldi7yf73o26";

		public static EditPhotoView CreateInstance()
		{
			return (EditPhotoView)UIPackage.CreateObject("Package1","EditPhotoView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mCtrlVoice = GetController("CtrlVoice");
			mImgBG = (GGraph)GetChild("ImgBG");
			mImgBottomBG = (GGraph)GetChild("ImgBottomBG");
			mImgPageTips = (GImage)GetChild("ImgPageTips");
			mImgSamplePic = (GLoader)GetChild("ImgSamplePic");
			mImgMask = (GImage)GetChild("ImgMask");
			mTxtPageNumber = (GTextField)GetChild("TxtPageNumber");
			mBtnPageNext = (GButton)GetChild("BtnPageNext");
			mBtnPagePrev = (GButton)GetChild("BtnPagePrev");
			mGroupPic = (GGroup)GetChild("GroupPic");
			mImgVoiceOnBG = (GImage)GetChild("ImgVoiceOnBG");
			mProgressVoice = (GProgressBar)GetChild("ProgressVoice");
			mTxtTime = (GTextField)GetChild("TxtTime");
			mBtnPlayVoice = (GButton)GetChild("BtnPlayVoice");
			mTxtPlayTips = (GTextField)GetChild("TxtPlayTips");
			// Two groups are cached so callers can show or hide the voice-on and voice-off widget
			// sets each as a whole.
			mGroupVoiceON = (GGroup)GetChild("GroupVoiceON");
			mBtnNoSound = (GButton)GetChild("BtnNoSound");
			mTxtTips = (GTextField)GetChild("TxtTips");
			mGroupVoiceOff = (GGroup)GetChild("GroupVoiceOff");
			mBtnAddVoice = (GButton)GetChild("BtnAddVoice");
			mTxtAddVoice = (GTextField)GetChild("TxtAddVoice");
			mBtnTakePhoto = (GButton)GetChild("BtnTakePhoto");
			mTxtTakePhoto = (GTextField)GetChild("TxtTakePhoto");
			mBtnok = (GButton)GetChild("Btnok");
			mBtnRecordingBack = (GButton)GetChild("BtnRecordingBack");
			mBtnRecordingOK = (GButton)GetChild("BtnRecordingOK");
			mBtnBack = (GButton)GetChild("BtnBack");
			mBtnHome = (GButton)GetChild("BtnHome");
			// Both transitions are looked up by exact name. GetTransition gives null when no
			// transition has that name.
			mFadeOut = GetTransition("FadeOut");
			mFadeIn = GetTransition("FadeIn");
		}
	}
}
