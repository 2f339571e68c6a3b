using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Callbacks handed between the controls, the camera and the voice loader.
/// </summary>
public delegate void LoadVoiceCallBack(AudioClip clip);
public delegate void TakePhotoBytesCallBack(ImageList imgList);
public delegate void SelectPhotoCallBack(List<byte[]> imageDatas);
public delegate void ModelDialogOkCallBack();
public delegate void ModelDialogCancelCallBack();
public delegate void EnterShareCallBack();
public delegate void ExitShareCallBack();
public delegate void CompleteReadingBackCallBack();
public delegate void CompleteReadingAgainCallBack();
public delegate void CompleteReadingShareCallBack();
