/*
 * Shows a live device camera feed in a FairyGUI image, captures a centered square photo from it,
 * and hands photo picking to the Android activity. startCamera sizes and orients the image from a
 * mask, then the start coroutine creates and plays a WebCamTexture, after which Update widens the
 * image once to the feed's aspect ratio. takePhoto pauses the feed, waits for the end of the
 * frame, copies pixels through getTextureFromCamera, clips and JPEG-encodes them, and calls end
 * before invoking the callback. Picked images come back through splitImageData and
 * selectPhotosEnd, which share mTempImageDatas.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

// 拍照
public class CameraPhoto : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; the same instance backs inst.
    /// </summary>
    public static CameraPhoto _Instance = null;
    // 拍照
    public int CAMERA_WIDTH = 600;
    /// <summary>
    /// CAMERA_WIDTH and CAMERA_HEIGHT are overwritten by initImage with the mask's global size and
    /// set the size of the blank temp PNG; they do not set the WebCamTexture resolution.
    /// </summary>
    public int CAMERA_HEIGHT = 600;
    /// <summary>
    /// Requested frame rate passed to each new WebCamTexture.
    /// </summary>
    public const int CAMERA_FPS = 24;
    private WebCamTexture tex;
    private SelectPhotoCallBack selectPhotoCallBack;

    /// <summary>
    /// Stays -1 until the first startCamera, which replaces it with mFirstCameraIndex.
    /// </summary>
    public int mCurrentCameraIndex = -1;        // 当前相机编号
    public int mFirstCameraIndex;                // 相机第一帧的编号
    public int mCameraDevCount;                // 相机总数 
    /// <summary>
    /// Set by start once a feed plays, and cleared by Update after the one-time resize or by end.
    /// </summary>
    public bool mIsNeedFixCameraSize = false;
    /// <summary>
    /// Decoded picked images collected by splitImageData and handed over in selectPhotosEnd.
    /// </summary>
    public List<byte[]> mTempImageDatas = new List<byte[]>();

    public static CameraPhoto inst
    {
        get { return _Instance; }
        private set { }
    }

    void Start()
    {
        // 计算相机属性
        var devices = WebCamTexture.devices;
        mCameraDevCount = devices.Length;
        // Picks the first camera that is not front-facing; if there is none, mFirstCameraIndex
        // stays 0.
        for (int i = 0; i < WebCamTexture.devices.Length; i++)
        {
            if (!WebCamTexture.devices[i].isFrontFacing)
            {
                mFirstCameraIndex = i;
                break;
            }
        }
    }

    private GImage img;

    void Awake()
    {
        _Instance = this;
    }

    void Update()
    {
        // Runs once per start, as soon as the feed reports a width other than 16. With a 1280x720
        // feed the rate is about 1.78, so an image shown at 90 degrees and 600 high becomes about
        // 1067 wide; at 0 or 180 degrees the flag is cleared with no resize.
        if (mIsNeedFixCameraSize && tex != null && tex.width != 16)
        {
            Vector2 originSize = img.size;

            float rate = (float)tex.width / tex.height;
            if (Math.Abs(img.rotation) % 180 == 90)
            {
                // 长宽颠倒
                img.width = img.height * rate;
            }

            mIsNeedFixCameraSize = false;
        }
    }


    void OnGUI()
    {
    }

    public void OnDestroy()
    {
    }


    public bool hasMoreCameraDev()
    {
        return mCameraDevCount > 1;
    }

    /// <summary>
    /// Callers must have set mCurrentCameraIndex to a valid device index first, as startCamera
    /// does. With no devices the method returns right after hiding the image, leaving the size
    /// fields and rotation unchanged.
    /// </summary>
    public void initImage(GImage _img, GImage _maskImg)
    {
        img = _img;
        img.visible = false;
        var devices = WebCamTexture.devices;
        if (devices.Length == 0)
        {
            return;
        }

        Vector2 maskSize = _maskImg.size;
        // The mask's rectangle is converted to global coordinates so the stored sizes are in stage
        // units rather than the mask's local ones.
        Rect maskRect = _maskImg.LocalToGlobal(new Rect(0f, 0f, maskSize.x, maskSize.y));
        CAMERA_WIDTH = (int)Math.Abs(maskRect.width);
        CAMERA_HEIGHT = (int)maskRect.height;


        img.rotation = 0;
        // The final rotation is always 90, so the feed is shown turned clockwise, and
        // getTextureFromCamera bakes that rotation into the photo.
        img.rotation = 90;
        // A front camera gets a horizontal flip, which getTextureFromCamera also applies to the
        // captured pixels.
        if (devices[mCurrentCameraIndex].isFrontFacing)
        {
            img.flip = FlipType.Horizontal;
        }
        else
        {
            img.flip = FlipType.None;
        }
    }

    //
    // 调用相机拍照
    //
    public void startCamera(GImage img, GImage maskImg)
    {
        // The first call uses the rear camera found in Start; later calls keep the index chosen by
        // changeCamera.
        if (mCurrentCameraIndex < 0)
        {
            mCurrentCameraIndex = mFirstCameraIndex;
        }

        initImage(img, maskImg);
        // The image is shown even when initImage returned early for lack of devices; start then
        // creates no texture.
        img.visible = true;

        StartCoroutine(start());
    }

    // 切换前后摄像头
    public void changeCamera(GImage img, GImage maskImg)
    {
        // Cycles through all devices, e.g. with two cameras 0, 1, 0, and restarts the feed on the
        // new one.
        mCurrentCameraIndex++;
        if (mCurrentCameraIndex >= mCameraDevCount)
        {
            mCurrentCameraIndex = 0;
        }

        startCamera(img, maskImg);
    }

    /// <summary>
    /// 拍照
    /// </summary>
    public void takePhoto(TakePhotoBytesCallBack endCalllBack)
    {
        // With a live texture, capture happens at the next frame end; otherwise a 256x256 cyan
        // texture goes through the same clip and JPEG steps and the callback runs at once.
        if (tex != null)
        {
            // 拍照瞬间停止摄像,如果不需要停止,可以注释这行代码,以便实时摄像
            tex.Pause();

            StartCoroutine(getTextureBytes(endCalllBack));
        }
        else
        {
            // Simulator
            ImageList imgList = new ImageList();

            Texture2D t = new Texture2D(256, 256);
            for (int y = 0; y < 256; y++)
            {
                for (int x = 0; x < 256; ++x)
                {
                    t.SetPixel(x, y, Color.cyan);
                }
            }

            t = TexUtility.ClipBookImage(t);

            imgList.Images.Add(t.EncodeToJPG(Config.BookImageQuality));
            endCalllBack.Invoke(imgList);
        }
    }

    public void selectPhoto(SelectPhotoCallBack endCalllBack, int maxNum)
    {
        // Ensures temp.png exists before the activity is asked to pick photos.
        createTempTexture();

        selectPhotoCallBack = endCalllBack;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The callback stored above is invoked only by selectPhotosEnd.
        jo.Call("TakePhoto", maxNum);
    }

    public IEnumerator start()
    {
        // Waits for the webcam permission prompt; if it is denied, nothing starts and the image
        // keeps no texture.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            var devices = WebCamTexture.devices;
            if (devices.Length > 0)
            {
                // A camera still playing is stopped before another takes its place.
                if (tex != null)
                {
                    tex.Stop();
                }
                // The texture requests the screen size, but the device may deliver another
                // resolution, which Update and getTextureFromCamera read back from tex.
                tex = new WebCamTexture(devices[mCurrentCameraIndex].name, Screen.width, Screen.height, CAMERA_FPS);
                img.texture = new NTexture(tex);
                tex.Play();
                mIsNeedFixCameraSize = true;
            }
        }
    }

    /// <summary>
    /// Stops the feed but keeps tex, and drops img, so getTextureFromCamera cannot run after end
    /// until startCamera sets an image again.
    /// </summary>
    public void end()
    {
        if (tex != null)
        {
            tex.Stop();
        }

        if (img != null)
        {
            img.visible = false;
            img = null;
        }

        mIsNeedFixCameraSize = false;
    }

    /// <summary>
    /// Texture2D 转 byte[]
    /// </summary>
    public IEnumerator getTextureBytes(TakePhotoBytesCallBack endCalllBack)
    {
        // Pixels are read at the end of the frame, and end runs only after encoding because
        // getTextureFromCamera reads img for its rotation and flip.
        yield return new WaitForEndOfFrame();
        Texture2D tex2D = getTextureFromCamera(tex);

        tex2D = TexUtility.ClipBookImage(tex2D);

        byte[] bytes = tex2D.EncodeToJPG(Config.BookImageQuality);
        end();

        ImageList imgList = new ImageList();
        imgList.Images.Add(bytes);

        endCalllBack.Invoke(imgList);
    }

    //
    // 截取相机画面中间的正方形，并按图片的旋转和翻转生成贴图
    //
    public Texture2D getTextureFromCamera(WebCamTexture tex)
    {
        // Crops the centered square: a 1280x720 feed gives offsetX 280 and texW 720, so columns
        // 280 to 999 are copied.
        int originalTexW = tex.width;
        int originalTexH = tex.height;

        int texW = originalTexW;
        int texH = originalTexH;
        int offsetX = 0;
        int offsetY = 0;
        // 截取正方形，均分上下或左右
        if (texW > texH)
        {
            offsetX = (texW - texH) / 2;
            texW = texH;
        }
        else
        {
            offsetY = (texH - texW) / 2;
            texH = texW;
        }

        // 默认的旋转是顺时针旋转90
        // 只关心正方向顺时针90度 和 竖直情况
        bool isHorizontal = false;
        // For a square the swap changes nothing, but isHorizontal also decides below which pixel
        // axis a flip runs along.
        if (Math.Abs(img.rotation) % 180 == 90)
        {
            isHorizontal = true;
            int temp = texW;
            texW = texH;
            texH = temp;
        }

        // Abs folds negative angles onto positive ones, so -90 is handled as 90; angles not a
        // multiple of 90 match no case below and leave newTexColors at its default, transparent
        // black.
        int rotation = (int)Math.Abs(img.rotation) % 360;
        bool needFlipH = false;
        bool needFlipV = false;

        // When the image is shown turned by 90 degrees, a flip seen on screen runs along the other
        // axis of the source pixels, so horizontal and vertical are swapped; Both sets both flips.
        switch (img.flip)
        {
            case FlipType.Vertical:
                if (isHorizontal)
                {
                    needFlipH = true;
                }
                else
                {
                    needFlipV = true;
                }
                break;
            case FlipType.Horizontal:
                if (isHorizontal)
                {
                    needFlipV = true;
                }
                else
                {
                    needFlipH = true;
                }
                break;
            case FlipType.Both:
                needFlipH = true;
                needFlipV = true;
                break;
            case FlipType.None:
                break;
        }

        Texture2D newTex = new Texture2D(texW, texH);
        Color[,] newTexColors = new Color[texW, texH];

        // 注意旋转的时候是顺时针旋转，所以截取是左上角顶点
        int newTexX = 0;
        int newTexY = 0;
        for (int y = offsetY; y < tex.height - offsetY; ++y)
        {
            for (int x = offsetX; x < tex.width - offsetX; ++x)
            {
                switch (rotation)
                {
                    case 0:
                        newTexX = x - offsetX;
                        newTexY = y - offsetY;
                        newTexColors[newTexX, newTexY] = tex.GetPixel(x, y);
                        break;
                    case 90:
                        // Rotating by 90 sends source row y to column y-offsetY and source column
                        // x to row tex.width-1-x-offsetX; for 1280x720, x 280 lands in row 719 and
                        // x 999 in row 0.
                        newTexX = y - offsetY;
                        newTexY = tex.width - x - 1 - offsetX;
                        newTexColors[newTexX, newTexY] = tex.GetPixel(x, y);
                        break;
                    case 180:
                        newTexX = tex.width - x - 1 - offsetX;
                        newTexY = tex.height - y - 1 - offsetY;
                        newTexColors[newTexX, newTexY] = tex.GetPixel(x, y);
                        break;
                    case 270:
                        newTexX = tex.height - y - 1 - offsetY;
                        newTexY = x - offsetX;
                        newTexColors[newTexX, newTexY] = tex.GetPixel(x, y);
                        break;
                }
            }
        }

        // 01 10水平翻转
        // 00 11垂直翻转
        if (needFlipH || needFlipV)
        {
            // Each flip writes into a fresh array so no pixel is overwritten before it has been
            // read.
            Color[,] flipColors = new Color[texW, texH];
            if (needFlipH)
            {
                for (int y = 0; y < texH; ++y)
                {
                    for (int x = 0; x < texW; ++x)
                    {
                        flipColors[texW - x - 1, y] = newTexColors[x, y];
                    }
                }
                newTexColors = flipColors;
            }

            if (needFlipV)
            {
                flipColors = new Color[texW, texH];
                for (int y = 0; y < texH; ++y)
                {
                    for (int x = 0; x < texW; ++x)
                    {
                        flipColors[x, texH - y - 1] = newTexColors[x, y];
                    }
                }
                newTexColors = flipColors;
            }
        }

        // 已经固化在newTex上
        for (int y = 0; y < texH; ++y)
        {
            for (int x = 0; x < texW; ++x)
            {
                newTex.SetPixel(x, y, newTexColors[x, y]);
            }
        }

        // Apply commits the SetPixel changes to the texture before it is returned.
        newTex.Apply();

        return newTex;
    }

    // 判断目录是不存在，如果存在，就返回；如果不存在，就建立
    public void checkDirectoryExists(string dir)
    {
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }

    // 生成临时图片
    public void createTempTexture()
    {
        // The path names a file under persistentDataPath; it is written once and left as is on
        // later calls.
        string tempDir = Application.persistentDataPath + "/" + "temp.png";
        if (!File.Exists(tempDir))
        {
            // The new texture is encoded without setting any pixels, giving an image of
            // CAMERA_WIDTH by CAMERA_HEIGHT.
            Texture2D temp = new Texture2D(CAMERA_WIDTH, CAMERA_HEIGHT);
            byte[] bytes = temp.EncodeToPNG();
            Directory.CreateDirectory(Path.GetDirectoryName(tempDir));
            File.WriteAllBytes(tempDir, bytes);
        }
    }

    public void createPhotoDir()
    {
        // Builds persistentDataPath/photos from Config.PhotoDirName; checkDirectoryExists does
        // nothing when the folder already exists.
        string photoDir = string.Format("{0}/{1}", Application.persistentDataPath, Config.PhotoDirName);
        checkDirectoryExists(photoDir);
    }

    public void splitImageData(string imageData)
    {
        // Each call decodes one Base64 image and appends it; invalid Base64 makes
        // Convert.FromBase64String throw a FormatException before anything is added.
        byte[] imgByte = Convert.FromBase64String(imageData);
        mTempImageDatas.Add(imgByte);
    }

    public void selectPhotosEnd(string str)
    {
        if (selectPhotoCallBack != null)
        {
            // The callback receives mTempImageDatas itself, which is cleared right after, so a
            // receiver that keeps the list must copy it first; with no pending callback the images
            // are simply discarded.
            selectPhotoCallBack.Invoke(mTempImageDatas);
            selectPhotoCallBack = null;
        }

        mTempImageDatas.Clear();
    }

    public void selectPhotosError(string str)
    {
        // allInvalid and partInvalid show the same localized message; any other string is ignored.
        if (str.Equals("allInvalid"))
        {
            // 没有选择有效照片
            ModelConfirmControl.inst.Show(Texts.inst.GetText("select photos error"));
        }
        else
        {
            if (str.Equals("partInvalid"))
            {
                // 只有部分选择有效照片
                ModelConfirmControl.inst.Show(Texts.inst.GetText("select photos error"));
            }
            else
            {
                // 有无效照片
            }
        }
    }
}
