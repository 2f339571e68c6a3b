/*
 * Binds a mini-sheet list entry that derives from GButton. ConstructFromXML lets the base class
 * build the component first. It then caches three controllers, the sheet and voice children, the
 * groups, and three transitions, all by exact name. The fields are null before that call.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class ListMiniSheetItem : GButton
	{
		public Controller mCtrlVoice;
		public Controller mCtrlNewSheet;
		public Controller mCtrlDrag;
		public GButton mBtnMiniSheetBg;
		public GLoader mImgSample;
		public GTextField mTxtMiniSheet;
		public GGroup mGroupSheet;
		public MiniSheetVoiceOn mBtnMiniSheetVoiceOn;
		public GButton mBtnMiniSheetVoiceOff;
		public GTextField mTxtVoiceTime;
		public GGroup mGroupVoice;
		public GImage mImgAddNewPage;
		public GButton mBtnPageDel;
		public GGroup mGroupAlpha;
		public GGroup mGroupDrag;
		public Transition mAniStatusDragObj;
		public Transition mAniStatusOthers;
		public Transition mAniStatusNormal;
		public const string URL = "ui://8cgldi7yolfw4t";

		public static ListMiniSheetItem CreateInstance()
		{
			return (ListMiniSheetItem)UIPackage.CreateObject("Package1", "ListMiniSheetItem");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mCtrlVoice = GetController("CtrlVoice");
			mCtrlNewSheet = GetController("CtrlNewSheet");
			mCtrlDrag = GetController("CtrlDrag");
			mBtnMiniSheetBg = (GButton)GetChild("BtnMiniSheetBg");
			mImgSample = (GLoader)GetChild("ImgSample");
			mTxtMiniSheet = (GTextField)GetChild("TxtMiniSheet");
			mGroupSheet = (GGroup)GetChild("GroupSheet");
			// Unlike its sibling BtnMiniSheetVoiceOff, this child is cast to MiniSheetVoiceOn, so
			// that class must be registered for its component.
			mBtnMiniSheetVoiceOn = (MiniSheetVoiceOn)GetChild("BtnMiniSheetVoiceOn");
			mBtnMiniSheetVoiceOff = (GButton)GetChild("BtnMiniSheetVoiceOff");
			mTxtVoiceTime = (GTextField)GetChild("TxtVoiceTime");
			mGroupVoice = (GGroup)GetChild("GroupVoice");
			mImgAddNewPage = (GImage)GetChild("ImgAddNewPage");
			mBtnPageDel = (GButton)GetChild("BtnPageDel");
			mGroupAlpha = (GGroup)GetChild("GroupAlpha");
			mGroupDrag = (GGroup)GetChild("GroupDrag");
			// These are the same three transition names that ListBookItem uses. Code that drives
			// both entry types can then play matching states on either one.
			mAniStatusDragObj = GetTransition("AniStatusDragObj");
			mAniStatusOthers = GetTransition("AniStatusOthers");
			mAniStatusNormal = GetTransition("AniStatusNormal");
		}
	}
}
