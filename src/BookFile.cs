using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

/// <summary>
/// One page of a book file: the archive entries of its picture and voice (null for none) and the
/// voice's length in seconds.
/// </summary>
[Serializable]
public class PageData
{
    public string image;
    public string voice;
    public float voiceTime;
}

namespace BookFile
{
    [Serializable]
    class PupDesc
    {
        public bool editable;
        public string music;
        public List<PageData> pages = new List<PageData>();
    }

    /// <summary>
    /// A book file (.pup): a ZIP archive holding desc.json (editable flag, music ID, the pages in
    /// order) and each page's picture (JPG) and voice (MP3). Page 0 is the cover. Every change is
    /// written to the file at once, except RemovePageData and InsertPageData, which wait for
    /// SaveDesc. A new PupFile is not open and has no pages.
    /// </summary>
    public class PupFile
    {
        const string DescEntry = "desc.json";

        private string mFileName;
        private PupDesc mDesc;

        public PupFile() { }

        /// <summary>
        /// isCreate makes a new, editable book without pages at filePath.
        /// </summary>
        public void Open(string filePath, bool isCreate)
        {
            mFileName = filePath;
            if (isCreate)
            {
                mDesc = new PupDesc();
                mDesc.editable = true;
                using (ZipArchive zip = new ZipArchive(File.Create(filePath), ZipArchiveMode.Create))
                {
                    WriteEntry(zip, DescEntry, Encoding.UTF8.GetBytes(JsonUtility.ToJson(mDesc)));
                }
                return;
            }
            using (ZipArchive zip = ZipFile.OpenRead(filePath))
            {
                mDesc = JsonUtility.FromJson<PupDesc>(Encoding.UTF8.GetString(ReadEntry(zip, DescEntry)));
            }
        }

        public bool IsOpen()
        {
            return mDesc != null;
        }

        public void Close()
        {
            mDesc = null;
        }

        public string GetFileName()
        {
            return mFileName;
        }

        public bool Editable()
        {
            return mDesc != null && mDesc.editable;
        }

        public int GetPageCount()
        {
            return mDesc == null ? 0 : mDesc.pages.Count;
        }

        /// <summary>
        /// The last page's index: -1 for a book without pages or not open.
        /// </summary>
        public int GetPageMaxNum()
        {
            return GetPageCount() - 1;
        }

        public byte[] GetPageImage(int pageIndex)
        {
            return Read(mDesc.pages[pageIndex].image);
        }

        public void SetPageImage(int pageIndex, byte[] image)
        {
            PageData page = mDesc.pages[pageIndex];
            string oldEntry = page.image;
            page.image = NewEntry(image, ".jpg");
            Replace(oldEntry, page.image, image);
        }

        public bool HasPageVoice(int pageIndex)
        {
            return mDesc.pages[pageIndex].voice != null;
        }

        public byte[] GetPageVoice(int pageIndex)
        {
            return Read(mDesc.pages[pageIndex].voice);
        }

        public float GetPageVoiceTime(int pageIndex)
        {
            return mDesc.pages[pageIndex].voiceTime;
        }

        public void SetPageVoice(int pageIndex, byte[] voice, float voiceTime)
        {
            PageData page = mDesc.pages[pageIndex];
            string oldEntry = page.voice;
            page.voice = NewEntry(voice, ".mp3");
            page.voiceTime = voice == null ? 0f : voiceTime;
            Replace(oldEntry, page.voice, voice);
        }

        public void InsertEmptyPage(int pageIndex)
        {
            mDesc.pages.Insert(pageIndex, new PageData());
            SaveDesc();
        }

        public void DeletePage(int pageIndex)
        {
            PageData page = mDesc.pages[pageIndex];
            mDesc.pages.RemoveAt(pageIndex);
            Update(zip =>
            {
                DeleteEntry(zip, page.image);
                DeleteEntry(zip, page.voice);
            });
        }

        public PageData GetPageData(int pageIndex)
        {
            return mDesc.pages[pageIndex];
        }

        public void RemovePageData(int pageIndex)
        {
            mDesc.pages.RemoveAt(pageIndex);
        }

        public void InsertPageData(int pageIndex, PageData data)
        {
            mDesc.pages.Insert(pageIndex, data);
        }

        public void SaveDesc()
        {
            Update(zip => { });
        }

        public string GetMusicID()
        {
            return mDesc == null ? null : mDesc.music;
        }

        public void SetMusicID(string musicID)
        {
            mDesc.music = musicID;
            SaveDesc();
        }

        public void ClearMusicID()
        {
            SetMusicID(string.Empty);
        }

        byte[] Read(string entry)
        {
            if (entry == null)
                return null;
            using (ZipArchive zip = ZipFile.OpenRead(mFileName))
            {
                return ReadEntry(zip, entry);
            }
        }

        /// <summary>
        /// A new entry's name for data; no data has none.
        /// </summary>
        static string NewEntry(byte[] data, string extension)
        {
            return data == null ? null : Guid.NewGuid().ToString("N") + extension;
        }

        /// <summary>
        /// Writes data as newEntry in place of oldEntry, with the descriptor that names it.
        /// </summary>
        void Replace(string oldEntry, string newEntry, byte[] data)
        {
            Update(zip =>
            {
                DeleteEntry(zip, oldEntry);
                if (newEntry != null)
                    WriteEntry(zip, newEntry, data);
            });
        }

        /// <summary>
        /// Changes the archive and writes the descriptor as it stands.
        /// </summary>
        void Update(Action<ZipArchive> change)
        {
            using (ZipArchive zip = ZipFile.Open(mFileName, ZipArchiveMode.Update))
            {
                change(zip);
                DeleteEntry(zip, DescEntry);
                WriteEntry(zip, DescEntry, Encoding.UTF8.GetBytes(JsonUtility.ToJson(mDesc)));
            }
        }

        static byte[] ReadEntry(ZipArchive zip, string entry)
        {
            using (Stream stream = zip.GetEntry(entry).Open())
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        static void WriteEntry(ZipArchive zip, string entry, byte[] data)
        {
            using (Stream stream = zip.CreateEntry(entry).Open())
            {
                stream.Write(data, 0, data.Length);
            }
        }

        static void DeleteEntry(ZipArchive zip, string entry)
        {
            ZipArchiveEntry found = entry == null ? null : zip.GetEntry(entry);
            if (found != null)
                found.Delete();
        }
    }
}
